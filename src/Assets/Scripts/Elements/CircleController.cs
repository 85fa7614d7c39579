using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The box collider is made a trigger in Awake. The player leaving it is what completes the circle.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class CircleController : MonoBehaviour {

    public Vector3 fragmentsOffset = new Vector3(0, 0, -0.5f);
    public float destroyDelay = 1f;

    /// <summary>
    /// Тип круга
    /// </summary>
    protected CircleType type;

    /// <summary>
    /// Сегменты круга
    /// </summary>
    protected List<SegmentController> segments = new List<SegmentController>();

    /// <summary>
    /// Родитель-контроллер платформы
    /// </summary>
    protected GameElementController parent;

    /// <summary>
    /// Коллайдер круга
    /// </summary>
    protected BoxCollider coll;

    /// <summary>
    /// Count collected double score
    /// </summary>
    protected int collectedDoubleScoreCount = 0;

    /// <summary>
    /// Circle has double score
    /// </summary>
    protected bool hasDoubleScore = false;

    /// <summary>
    /// Collector for double score
    /// </summary>
    protected bool collectedDoubleScore = true;
    /// <summary>
    /// True only if this circle has a double-score segment and it was collected. A circle without
    /// one reports false.
    /// </summary>
    public bool CollectedDoubleScore {
        get { return hasDoubleScore && collectedDoubleScore; }
    }

    void Awake() {
        coll = GetComponent<BoxCollider>();
        // The collider must be a trigger for OnTriggerExit to fire.
        coll.isTrigger = true;
    }

    /// <summary>
    /// Сброс состояния круга
    /// </summary>
    public void Reset() {
        // collectedDoubleScore starts true, so a circle without a PlusScore segment never counts
        // as a missed pickup.
        collectedDoubleScore = true;
        hasDoubleScore = false;
        collectedDoubleScoreCount = 0;

        type = CircleType.Default;
        // Segments may already have been destroyed elsewhere, so null entries are skipped.
        foreach (SegmentController s in segments) {
            if (s != null)
                Destroy(s.gameObject);
        }

        segments.Clear();
    }

    /// <summary>
    /// Блокировка перехода учктов последователя на следующий уровень
    /// </summary>
    public void DisableCollider() {
        coll.enabled = false;
    }

    /// <summary>
    /// Разблокировка перехода на следкющий уровень
    /// </summary>
    public void EnableCollider() {
        coll.enabled = true;
    }

    /// <summary>
    /// Блокировка круга (его невидимость, но наличие)
    /// </summary>
    public void DisableCircle() {
        DisableCollider();

        foreach (SegmentController s in segments) {
            if (s != null) {
                s.Disable();
            }
        }
    }

    /// <summary>
    /// Разблокировка круга
    /// </summary>
    public void EnableCircle() {
        EnableCollider();

        foreach (SegmentController s in segments) {
            if (s != null) {
                s.Enable();
            }
        }
    }

    /// <summary>
    /// Установка типа. Если тип обычный - разблокируется коллайдер, чтение обычными данными включено
    /// </summary>
    /// <param name="type"></param>
    protected void SetType(CircleType type) {
        this.type = type;
        // Only Default circles get an active collider. Bonus circles never complete on their own
        // unless their collider is enabled later.
        if (type == CircleType.Default) {
            coll.enabled = true;
        }
        else {
            coll.enabled = false;
        }
    }

    /// <summary>
    /// Инициализаруется настройкми переданного круга
    /// </summary>
    /// <param name="circle"></param>
    public void InitCircleController(Circle circle, CircleType type, GameElementController parentElement) {
        parent = parentElement;
        // The type must be set before segments are created, because CreateSegment reads this.type
        // for bonus handling.
        SetType(type);
        for (int i = 0; i < circle.circleColors.Length; i++) {
            CreateSegment(circle.circleColors[i], i);
        }
    }

    /// <summary>
    /// Collect double score
    /// </summary>
    public void CollectDoubleScore() {
        collectedDoubleScoreCount++;
        collectedDoubleScore = true;
    }

    /// <summary>
    /// Создание фрагумента по заднному тип и индексу
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    protected void CreateSegment(GameElementType type, int index) {
        // In bonus circles an empty slot may become a slow-motion segment. This happens only while
        // the bonus is active and below its max count.
        if(this.type == CircleType.Bonuce && type == GameElementType.None) {
            if (!GameSettings.Data.bonuces.slowMotion.isActive || GameSettings.Game.SlowMotionCreatedCount.Get() >= GameSettings.Data.bonuces.slowMotion.slowMotionMaxCount)
                return;

            // Random.Range(0, 100) on ints yields 0–99, so a chance of 30 converts 30% of eligible
            // slots. Each conversion raises the session count toward the cap.
            if (Random.Range(0, 100) < GameSettings.Data.bonuces.slowMotion.slowMotionCreateChance) {
                GameSettings.Game.SlowMotionCreatedCount.Set(GameSettings.Game.SlowMotionCreatedCount.Get() + 1);
                type = GameElementType.SlowMotion;
            }
            else {
                return;
            }
        }
        // Types without a prefab, such as empty slots, create no segment.
        GameObject prefab = PrefabsManager.Instance.GetPrefab(type);
        if (prefab != null) {
            GameObject instance = Instantiate(prefab, Vector3.zero, GetRotation(index));
            instance.transform.SetParent(transform);
            instance.transform.localPosition = fragmentsOffset;
            segments.Add(instance.GetComponent<SegmentController>());
            if(type == GameElementType.PlusScore) {
                hasDoubleScore = true;
                collectedDoubleScore = false;
                instance.GetComponent<DoubleScoreCotroller>().InitCircle(this);
            }
        }
        else {
            // Empty slots are expected to have no prefab, so only real types are logged.
            if (type != GameElementType.None)
                Debug.LogWarning(string.Format("Attempt create segment {0} failed. Prefab is null.", type));
        }
    }

    /// <summary>
    /// Получение вращения сегмента относительно его индекса в круге
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    protected Quaternion GetRotation(int i) {
        // 360 / 16 = 22.5°. Index 4 is at 90° and index 8 at 180°. This assumes 16 slots per
        // circle.
        float angle = 360f / 16f;
        return Quaternion.Euler(0f, 0f, i * angle);
    }

    /// <summary>
    /// Проверка движения персонажа. Если персонаж покинул круг  - переход к следующему
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerExit(Collider other) {
        // Exits are ignored unless the player is alive, so dying inside a circle does not complete
        // it.
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
            return;

        if (other.gameObject.tag == "Player") {
            // With a double-score segment, the bonus is removed only if it was not collected.
            // Without one, it is removed only when the settings flag asks for it.
            if (hasDoubleScore) {
                if(!collectedDoubleScore && GameSettings.Data.bonuces.doubleScore.RemoveDoubleScoreIfNotCollected) {
                    GameSettings.Player.RemoveDoubleScore.Start();
                }
            }
            else if (GameSettings.Data.bonuces.doubleScore.RemoveDoubleScoreIfNotOnCircle) {
                GameSettings.Player.RemoveDoubleScore.Start();
            }
            SoundManager.PlaySound("Glass");
            // The parent is notified first, then the collider and segments are disabled so a
            // second exit cannot count again. The object is destroyed after destroyDelay.
            parent.CircleComplete(this);
            DisableCircle();
            Destroy(gameObject, destroyDelay);
        }
    }
}
