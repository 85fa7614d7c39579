/*
 * Debug helper that reacts to the player's death when debugUI is enabled. It exposes a lazily
 * requested Texture2D and a file name for sharing. The Screen getter calls Screenshoot, which
 * writes a log line, whenever no texture is held. GetTexture waits half a second, then reads the
 * named file from persistentDataPath into a screen-sized texture stored in screen.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class DebugDeathScreenshooter : PlayerListener
{
    protected string filename = "DeathScreen";
    protected string format = ".png";

    protected Texture2D screen;
    public Texture2D Screen
    {
        get
        {
            if (screen == null)
            {
                Screenshoot();
            }

            return screen;
        }
    }
    protected int iteration = 0;

    /// <summary>
    /// Joins base name, iteration and extension: with defaults, "DeathScreen0.png".
    /// </summary>
    public string FileName
    {
        get
        {
            return string.Format("{0}{1}{2}", filename, iteration, format);
        }
    }

    protected void OnStart_Dead()
    {
        if (GameSettings.Data.debug.debugUI)
        {
            Screenshoot();
        }
    }

    protected void Screenshoot()
    {
        Debug.Log("Capture screenshoot");
    }

    IEnumerator GetTexture(string name)
    {
        yield return new WaitForSeconds(0.5f);
        string path = "";
        // The file is read from the persistent data directory under the given name.
        path = Path.Combine(Application.persistentDataPath, name);
        screen = new Texture2D(UnityEngine.Screen.width, UnityEngine.Screen.height);
        screen.LoadImage(File.ReadAllBytes(path));
    }
}
