/*
 * Builds the circles of one level element from an Element asset and tracks when the player has
 * passed them all. InitGameElementController lays default circles along Z, one current circle
 * distance apart. In Infinity mode only, it also spaces each entry's bonus circles evenly in the
 * gap before that default circle. CreateCircle instantiates each circle, files it as default or
 * bonus, and counts only default circles. Each CircleController reports back through
 * CircleComplete; once completions reach the default count, the element-complete activity starts.
 * Reset destroys every circle and zeroes both counters so the object can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameElementController : MonoBehaviour {

    /// <summary>
    /// Количество кругов, которые необходимо преонести для завершения платформы
    /// </summary>
    protected int defaultCirclesCount = 0;    

    /// <summary>
    /// Default circles and bonus circles are kept apart so that Reset can destroy both while
    /// DisableCircles touches only the bonus ones.
    /// </summary>
    protected List<CircleController> circles = new List<CircleController>();
    protected List<CircleController> bonuces = new List<CircleController>();

    /// <summary>
    /// Сброс состояния объекта
    /// </summary>
    public void Reset() {
        defaultCirclesCount = 0;
        // Zeroing completeCirclesCount as well keeps a reused element from completing early
        // against a freshly rebuilt default count.
        completeCirclesCount = 0;

        foreach (CircleController c in circles) {
            if (c != null && c.gameObject != null) {
                c.Reset();
                Destroy(c.gameObject);
            }
        }

        circles.Clear();

        foreach (CircleController c in bonuces) {
            if (c != null && c.gameObject != null) {
                c.Reset();
                Destroy(c.gameObject);
            }
        }

        bonuces.Clear();
    }

    /// <summary>
    /// Блокировка бустов
    /// </summary>
    public void DisableCircles() {
        // Only bonus circles are disabled; default circles keep their colliders, so their trigger
        // exits still reach CircleComplete.
        foreach (CircleController c in bonuces) {
            if (c != null && c.gameObject != null) {
                c.DisableCircle();
            }
        }
    }

    /// <summary>
    /// Creating game element
    /// </summary>
    /// <param name="element"></param>
    /// <returns>Instance end position</returns>
    public Vector3 InitGameElementController(Element element, Vector3 instancePosition) {
        // A null element creates nothing and returns the origin, not instancePosition.
        if (element == null)
            return Vector3.zero;

        CircleController prefab = PrefabsManager.Instance.circlePrefab;
        Vector3 offset = new Vector3(0, 0, GameSettings.Game.CirclesDistance.Get());
        Vector3 bonusOffset = new Vector3(0, 0, GameSettings.Data.circles.bonuceDistance);
        for (int i = 0; i < element.circles.Count; i++) {
            if(element.circles[i].bonuce.Length != 0 && GameSettings.Game.Mode.Get() == GameMode.Infinity) {
                // Example: a distance of 10 with two bonus circles gives a step of 10/3, placing
                // them about 3.33 and 6.67 ahead of the previous default circle.
                bonusOffset = new Vector3(0, 0, GameSettings.Game.CirclesDistance.Get() / (element.circles[i].bonuce.Length + 1));
                for (int j = 0; j < element.circles[i].bonuce.Length; j++) {
                    CreateCircle(element.circles[i].bonuce[j], instancePosition + (bonusOffset * (j + 1)), CircleType.Bonuce, prefab);
                }
            }
            // The position advances before creation, so the first default circle sits one full
            // distance past the start, and the returned value is the last circle's position.
            instancePosition += offset;
            CreateCircle(element.circles[i].circle, instancePosition, CircleType.Default, prefab);
        }

        return instancePosition;
    }

    /// <summary>
    /// Создание круга по заданному типу и кругу
    /// </summary>
    /// <param name="c"></param>
    /// <param name="position"></param>
    /// <param name="type"></param>
    protected void CreateCircle(Circle c, Vector3 position, CircleType type, CircleController prefab, bool enabled = true) {
        if (c == null)
            return;

        if (prefab != null) {
            // The instance is parented first and its world position set afterwards, so it lands
            // exactly at the given point; its local rotation is then reset to the element's
            // orientation.
            GameObject instance = Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity);
            instance.transform.SetParent(transform);
            instance.transform.position = position;
            instance.transform.localRotation = Quaternion.identity;
            CircleController cc = instance.GetComponent<CircleController>();
            cc.InitCircleController(c, type, this);
            if (!enabled)
                cc.DisableCircle();
            if (type == CircleType.Default)
                circles.Add(cc);
            else
                bonuces.Add(cc);
            // Only default circles raise the target that completeCirclesCount must reach.
            if (type == CircleType.Default)
                defaultCirclesCount++;
        }
        else {
            Debug.LogWarning(string.Format("Attempt create circle {0} failed. Prefab is null.", type));
        }
    }

    /// <summary>
    /// Количество пройденных кругов
    /// </summary>
    protected int completeCirclesCount = 0;

    /// <summary>
    /// Вызывается при завершении круга
    /// </summary>
    public void CircleComplete(CircleController circle) {

        GameSettings.Game.CompletedCircle.Set(circle);
        // The global activity starts before this element's counter increments, so listeners see
        // CompletedCircle already set.
        GameSettings.Game.CircleComplete.Start();
        completeCirclesCount++;
        if (completeCirclesCount >= defaultCirclesCount)
            CircleElementComplete();
    }

    /// <summary>
    /// Вызывает завершение платформы - событие перехода к следующей платформе и больше не является последней
    /// </summary>
    protected void CircleElementComplete() {
        GameSettings.Game.CircleElementComplete.Start();
    }

}
