using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Xunit.Abstractions;
public class ScratchH7 : GameTest
{
    readonly ITestOutputHelper output;
    public ScratchH7(ITestOutputHelper o) { output = o; }
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WallBreaksUnderBoost(bool boost)
    {
        PlayerPrefs.SetInt("InfinityLevelNumber", 1);
        Start(boost ? null : "{\"debug\":{\"immortality\":true}}");
        Click("Mode");
        Down();
        if (boost) Player.AddBoost.TryStart();
        foreach (var e in Object.FindObjectsOfType<ElementPrefabController>()) output.WriteLine(e.name + " " + e.transform.position.z);
        int score = 0;
        while (Player.Position.Get().z < 150f) {
            Engine.Step();
            if (Game.Score.Get() != score) { score = Game.Score.Get(); output.WriteLine(Player.Position.Get().z + " " + score + " boost " + Player.Boost.Get()); }
        }
        output.WriteLine(SoundManager.Instance.sounds[2].GetComponent<AudioSource>().LastClip?.name + " " + Player.State.Get());
    }
}
