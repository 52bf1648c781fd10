using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, loads Menu, then plays the commands read from standard input, one
/// a line, until its end or Quit.
/// </summary>
public class Program
{
    public static void Main()
    {
        start();
        string line;
        while (!Frames.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
        }
    }

    public static void start()
    {
        Scenes.register();
        Application.LoadLevel("Menu");
        Frames.step();
    }

    public static void run(string line)
    {
        string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        switch (a[0])
        {
            case "frames":
                for (int i = int.Parse(a[1]); i > 0 && !Frames.quit; i--) Frames.step();
                break;
            case "keydown":
                Input.keysDown.Add(Enum.Parse<KeyCode>(a[1], true));
                break;
            case "keyup":
                Input.keysUp.Add(Enum.Parse<KeyCode>(a[1], true));
                break;
            case "mousedown":
                Input.mousePosition = Camera.main.WorldToScreenPoint(find(a, 1).transform.position);
                Input.mouseHeld = Input.mouseDown = true;
                break;
            case "mouseup":
                Input.mouseHeld = false;
                Input.mouseUp = true;
                break;
            case "click":
                run("mousedown " + string.Join(" ", a, 1, a.Length - 1));
                run("frames 1");
                run("mouseup");
                run("frames 1");
                break;
            case "drag":
                GameObject slider = GameObject.Find(a[1]);
                float width = slider.GetComponent<BoxCollider2D>().size.x;
                Vector3 at = slider.transform.position + new Vector3(width * (float.Parse(a[2], CultureInfo.InvariantCulture) - 0.5f), 0, 0);
                Input.mousePosition = Camera.main.WorldToScreenPoint(at);
                Input.mouseHeld = Input.mouseDown = true;
                run("frames 1");
                run("mouseup");
                run("frames 1");
                break;
            case "touch":
                Vector3 point = Camera.main.WorldToScreenPoint(find(a, 3).transform.position);
                Input.touchList.Add(new Touch { fingerId = int.Parse(a[1]), phase = Enum.Parse<TouchPhase>(a[2], true), position = point });
                break;
            case "screen":
                Screen.width = int.Parse(a[1]);
                Screen.height = int.Parse(a[2]);
                break;
            case "platform":
                Application.platform = Enum.Parse<RuntimePlatform>(a[1], true);
                break;
            case "language":
                Application.systemLanguage = Enum.Parse<SystemLanguage>(a[1], true);
                break;
            case "seed":
                UnityEngine.Random.seed = int.Parse(a[1]);
                break;
            case "show":
                TextScreen.show();
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    /// <summary>
    /// The N-th scene object of a name (1 at first), N following the name in the command.
    /// </summary>
    static GameObject find(string[] a, int i)
    {
        int n = a.Length > i + 1 ? int.Parse(a[i + 1]) : 1;
        foreach (GameObject g in Frames.scene)
            if (g.name == a[i] && --n == 0) return g;
        throw new ArgumentException("no object " + a[i]);
    }
}
