using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The console host: plays the Unity player's part. It loads scene 0, feeds each typed command
// to the engine stand-in's input, steps frames and prints what a player would see.
public static class Program
{
    /// <summary>
    /// Taps and presses always land here. A drag starts from pointer, which moves off the centre
    /// only during a held drag.
    /// </summary>
    static readonly Vector3 Center = UIUtils.ScreenCenter;
    static Vector3 pointer = Center;
    /// <summary>
    /// True between down and up. While it is true, a drag extends the held press instead of making
    /// its own press and release.
    /// </summary>
    static bool held;

    public static void Main()
    {
        GameStart.Register();
        SceneManager.LoadScene(0);
        // Runs one second of frames so the scene's start-up has run before the first print.
        Engine.Run(1f);
        Print();

        string line;
        while ((line = Console.ReadLine()) != null) {
            // Blank or space-only lines are skipped and not echoed.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "quit") {
                Engine.Quit();
                break;
            }
            // Unknown words and bad arguments print the usage. The state is printed either way.
            if (!Command(words))
                Console.WriteLine("commands: tap | down | up | drag DX | click NAME | type NAME TEXT | toggle NAME | slide NAME VALUE | wait SECONDS | focus on|off | pause on|off | quit");
            Print();
        }
    }

    static bool Command(string[] words)
    {
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0]) {
            case "tap":
                // Press, one frame, release, then half a second of frames.
                Input.Press(pointer = Center);
                Engine.Step();
                Input.Release();
                Engine.Run(0.5f);
                return true;
            case "down":
                Input.Press(pointer = Center);
                held = true;
                Engine.Step();
                return true;
            case "up":
                Input.Release();
                held = false;
                Engine.Run(0.5f);
                return true;
            case "drag":
                float dx;
                if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out dx))
                    return false;
                // Without a held press, the drag makes its own press and release around the moves.
                if (!held) {
                    Input.Press(pointer);
                    Engine.Step();
                }
                // Ten even steps of one frame each. For example, drag 50 moves to +5, +10, … +50.
                for (int i = 1; i <= 10; i++) {
                    Input.Move(pointer + new Vector3(dx * i / 10f, 0, 0));
                    Engine.Step();
                }
                pointer += new Vector3(dx, 0, 0);
                if (!held) {
                    Input.Release();
                    // An unheld drag leaves the pointer back at the centre. A held one leaves it
                    // at the drag's end, where the next drag starts.
                    pointer = Center;
                    Engine.Step();
                }
                return true;
            case "click":
                // Clicks through onClick directly, not through the pointer. The first active
                // button with that name is used.
                Button button = arg == null ? null : UnityEngine.Object.FindObjectsOfType<Button>()
                    .FirstOrDefault(b => b.gameObject.name == arg && b.gameObject.activeInHierarchy);
                if (button == null) {
                    Console.WriteLine("no active button " + arg + "; active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>()
                        .Where(b => b.gameObject.activeInHierarchy).Select(b => b.gameObject.name).Distinct()));
                    // Returns true so the list of active buttons is shown instead of the usage.
                    return true;
                }
                button.onClick.Invoke();
                Engine.Run(1f);
                return true;
            case "type":
                InputField field = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.gameObject.name == arg && f.gameObject.activeInHierarchy);
                if (field == null)
                    return false;
                // Only one word can be set, since the line is split on spaces. No text gives an
                // empty field. No frames run.
                field.text = words.Length > 2 ? words[2] : "";
                return true;
            case "toggle":
                Toggle toggle = UnityEngine.Object.FindObjectsOfType<Toggle>().FirstOrDefault(t => t.gameObject.name == arg && t.gameObject.activeInHierarchy);
                if (toggle == null)
                    return false;
                toggle.isOn = !toggle.isOn;
                Engine.Run(0.5f);
                return true;
            case "slide":
                Slider slider = UnityEngine.Object.FindObjectsOfType<Slider>().FirstOrDefault(t => t.gameObject.name == arg && t.gameObject.activeInHierarchy);
                float value;
                if (slider == null || words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return false;
                slider.value = value;
                Engine.Run(0.5f);
                return true;
            case "wait":
                float seconds;
                if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    return false;
                Engine.Run(seconds);
                return true;
            case "focus":
                if (arg != "on" && arg != "off")
                    return false;
                Engine.ApplicationFocus(arg == "on");
                Engine.Run(0.5f);
                return true;
            case "pause":
                if (arg != "on" && arg != "off")
                    return false;
                Engine.ApplicationPause(arg == "on");
                Engine.Run(0.5f);
                return true;
        }
        return false;
    }

    static void Print()
    {
        // Inactive screens are left out. Each active screen lists its visible non-empty texts and
        // its shop panels.
        foreach (AbstractScreen screen in UnityEngine.Object.FindObjectsOfType<AbstractScreen>()) {
            if (!screen.gameObject.activeInHierarchy)
                continue;
            IEnumerable<string> texts = screen.GetComponentsInChildren<Text>()
                .Where(t => t.gameObject.activeInHierarchy && t.enabled && !string.IsNullOrEmpty(t.text))
                .Select(t => t.gameObject.name + "=" + t.text.Replace("\n", " "))
                .Concat(screen.GetComponentsInChildren<ShopSkinPanel>().Select(p => p.name + "=" + SkinState(p)));
            Console.WriteLine("[" + screen.GetType().Name + "] " + string.Join(" | ", texts));
        }
        // The sounds heard since the last command (a source keeps the last clip it played).
        AudioSource[] sources = UnityEngine.Object.FindObjectsOfType<AudioSource>();
        AudioSource[] played = sources.Where(a => a.LastClip != null && !a.mute).ToArray();
        if (played.Length > 0)
            Console.WriteLine("sounds: " + string.Join(", ", played.Select(a => a.LastClip.name)));
        // Cleared after printing so the next print lists only sounds played in between.
        foreach (AudioSource source in sources)
            source.LastClip = null;
        GameEventHandler game = GameSettings.Game;
        PlayerEventHandler player = GameSettings.Player;
        // Until the game and player handlers exist, only screens and sounds are printed.
        if (game == null || player == null)
            return;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "mode={0} state={1} level={2} score={3} best={4} coins={5} player={6} shield={7} boost={8} time={9:0.0} sound={10} music={11} audio={12} skin={13}",
            game.Mode.Get(), game.State.Get(), game.CurrentLevelNumber.Get(), game.Score.Get(), game.BestScore.Get(),
            game.Coins.Get(), player.State.Get(), player.Shield.Get(), player.Boost.Get(), Time.time,
            SoundManager.Sounds ? "on" : "off", MusicManager.Music ? "on" : "off",
            MusicManager.Instance.GetComponent<AudioSource>().isPaused ? "paused" : "running",
            UnityEngine.Object.FindObjectOfType<SkinController>().skin.name.Replace("(Clone)", "")));
    }

    // A shop panel as it looks: a faded icon is locked, a ring in the selected colour is the skin in use.
    static string SkinState(ShopSkinPanel panel)
    {
        // Locked when the icon's alpha is below openAlpha. Otherwise the ring colour must equal
        // selectedColor exactly, with the alpha taken as secondRingAlpha.
        if (panel.icon.color.a < panel.openAlpha)
            return "locked";
        Color selected = panel.selectedColor;
        selected.a = panel.secondRingAlpha;
        return panel.bgSecondCircle.color.Equals(selected) ? "selected" : "open";
    }
}
