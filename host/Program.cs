// The start program: Unity's part and no more. It registers the scene builders, opens the splash
// scene, and runs the typed commands (one a line on standard input) as frames and input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Start runs once before any input; the loop then runs one command per line until standard
    /// input ends or a quit command sets Engine.Quitting.
    /// </summary>
    public static void Main()
    {
        // UTF-8 output lets the non-ASCII text that show prints from Text components come out
        // intact.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Start();
        string line;
        // Quitting is tested before the next read, so after quit the loop ends without waiting for
        // another line.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        // The builders must be in Engine.Scenes before splash is loaded by name, and the load
        // command checks the same dictionary.
        Scenes.Register();
        // Resetting the flag lets Main's loop run even if an earlier run set it.
        Engine.Quitting = false;
        Engine.Load("splash");
        Engine.Frame();
    }

    /// <summary>Runs one typed command: click NAME [N], key escape, drag TILE…, wait SECONDS, scroll DY, show, load SCENE, quit.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped so repeated spaces add no words; a blank line gives no words,
        // FirstOrDefault returns null and the help text is printed.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "click":
                // N counts from 1 among active objects with that name and a Button, so N=2 takes
                // index 1; with no N the first is taken, and an N past the count gives null.
                var b = Engine.Active().Where(g => g.name == w[1] && g.GetComponent<Button>() != null)
                    .ElementAtOrDefault(w.Length > 2 ? int.Parse(w[2]) - 1 : 0);
                if (b == null)
                    Console.WriteLine("no button " + string.Join(" ", w.Skip(1)));
                // A missing button still gets its frame, since the null-conditional skips only the
                // invoke.
                b?.GetComponent<Button>().onClick.Invoke();
                Engine.Frame();
                break;
            case "key":
                // Any word after key is ignored; Escape is always the key pressed.
                Input.Press(KeyCode.Escape);
                Engine.Frame();
                break;
            case "drag":
                // The first named tile gets OnMouseDown and each later one OnMouseEnter, with the
                // mouse held down at the tile's local position and a frame after each: "drag h1 h3
                // h2" presses on h1, then enters h3 and h2.
                for (var i = 1; i < w.Length; i++)
                {
                    var tile = Engine.Active().FirstOrDefault(g => g.name == w[i]);
                    if (tile == null)
                    {
                        Console.WriteLine("no tile " + w[i]);
                        // An unknown name ends the drag early, but the release below still runs.
                        break;
                    }
                    Input.Mouse(tile.transform.localPosition, true);
                    tile.SendMessage(i == 1 ? "OnMouseDown" : "OnMouseEnter");
                    Engine.Frame();
                }
                // The mouse is let go where it last was, which ends the drag.
                Input.Mouse(Input.mousePosition, false);
                Engine.Frame();
                break;
            case "wait":
                Engine.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "scroll":
                // Only the first active ScrollRect is moved.
                var r = Engine.Active().Select(g => g.GetComponent<ScrollRect>()).FirstOrDefault(x => x != null);
                if (r == null)
                {
                    Console.WriteLine("no scroll view");
                    break;
                }
                r.content.localPosition.y += float.Parse(w[1], CultureInfo.InvariantCulture);
                // The listeners are fired by hand after the move, so a scene's chnag sees the new
                // position before the frame runs.
                r.onValueChanged.Invoke();
                Engine.Frame();
                Console.WriteLine("scroll y " + r.content.localPosition.y);
                break;
            case "show":
                // Only root objects start a tree; Show walks their children itself.
                foreach (var g in Engine.Active().Where(g => g.transform.parent == null))
                    Show(g.transform, "");
                break;
            case "load":
                // An unknown name prints a message and loads nothing.
                if (!Engine.Scenes.ContainsKey(w[1]))
                {
                    Console.WriteLine("no scene " + w[1]);
                    break;
                }
                Engine.Load(w[1]);
                Engine.Frame();
                break;
            case "quit":
                // Only the flag is set; Main's loop stops before reading again.
                Engine.Quitting = true;
                break;
            default:
                Console.WriteLine("commands: click NAME [N], key escape, drag TILE TILE …, wait SECONDS, scroll DY, show, load SCENE, quit");
                break;
        }
    }

    /// <summary>
    /// Prints one line per object: its name, then its text in quotes, sprite name, the state of an
    /// enabled Animator whose state is not empty, "playing" and "[button]" where they apply;
    /// children follow two spaces deeper, and an inactive child is skipped with its whole subtree.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        var g = t.gameObject;
        Console.WriteLine(indent + g.name
            + (g.GetComponent<Text>() is Text x ? $" \"{x.text}\"" : "")
            + (g.GetComponent<Image>()?.sprite is Sprite s ? " sprite=" + s.name : "")
            + (g.GetComponent<Animator>() is Animator a && a.enabled && a.state != "" ? " anim=" + a.state : "")
            + (g.GetComponent<AudioSource>() is AudioSource m && m.isPlaying ? " playing" : "")
            + (g.GetComponent<Button>() != null ? " [button]" : ""));
        for (var i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf)
                Show(t.GetChild(i), indent + "  ");
    }
}
