// The stand-in player: does the host's part of Unity and no more. It loads the game, calls its
// [RuntimeInitializeOnLoadMethod] methods, runs the player loop, and reads one command a line from
// standard input or from the file named on the command line. PlayerPrefs live in the file given by --prefs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    const string Usage = "usage: Player [--prefs FILE] [--seed N] [COMMAND_FILE]";

    static int Main(string[] args)
    {
        string prefs = null, script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else if (args[i] == "--seed" && i + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[++i]));
            else if (args[i].StartsWith("-")) { Console.Error.WriteLine(Usage); return 2; }
            else script = args[i];
        }
        PlayerPrefs.FilePath = prefs;
        Loop.RunInitializers(Assembly.Load("Game"));
        Loop.Frame();
        var input = script == null ? Console.In : new StreamReader(script);
        string line;
        while (!Loop.quitRequested && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Commands.Run(line); }
            catch (ArgumentException e) { Console.WriteLine(e.Message); }
            catch (Exception e) { Console.WriteLine("Exception: " + (e is TargetInvocationException t ? t.InnerException : e)); }
        }
        return 0;
    }
}

/// <summary>The player's commands: each feeds input to the game and runs the loop on.</summary>
public static class Commands
{
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string Arg(int i) => i < w.Length ? w[i] : throw new ArgumentException("missing argument for " + w[0]);
        float Num(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "tap": Tap(Find(Arg(1))); break;
            case "drag": Drag(Find(Arg(1)), Find(Arg(2))); break;
            case "move": Input.mousePosition = new Vector3(Num(1), Num(2)); Loop.Frame(); break;
            case "click": Input.Press(); Loop.Frame(); Input.Release(); Loop.Frame(); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(1), true)); Loop.Frame(); break;
            case "slide":
                var slider = Find(Arg(1)).GetComponent<Slider>();
                slider.value = Num(2);
                Send<IPointerUpHandler>(slider.gameObject, Data(slider.gameObject), (h, d) => h.OnPointerUp(d));
                Loop.Frame(); break;
            case "choose": Find(Arg(1)).GetComponent<TMPro.TMP_Dropdown>().value = (int)Num(2); Loop.Frame(); break;
            case "wait": Loop.Run(Num(1)); break;
            case "pause": Loop.ApplicationPause(true); break;
            case "resume": Loop.ApplicationPause(false); Loop.Frame(); break;
            case "show": Console.Write(Show(Find(string.Join(" ", w.Skip(1))))); break;
            case "quit": Application.Quit(); break;
            default: throw new ArgumentException("unknown command " + w[0] + " (tap, drag, move, click, key, slide, choose, wait, pause, resume, show, quit)");
        }
    }

    /// <summary>The object of that name, or whose path ends with that name ("Parent/Child"); active ones first.</summary>
    public static GameObject Find(string name)
    {
        var all = Loop.Objects.Where(o => Path(o) == name || Path(o).EndsWith("/" + name)).ToList();
        return all.FirstOrDefault(o => o.activeInHierarchy) ?? all.FirstOrDefault() ?? throw new ArgumentException("no object named " + name);
    }

    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    static PointerEventData Data(GameObject go) => new PointerEventData { position = go.transform.position, pressPosition = go.transform.position, pointerPress = go };

    static GameObject Send<T>(GameObject go, PointerEventData d, Action<T, PointerEventData> call) where T : IEventSystemHandler =>
        ExecuteEvents.ExecuteHierarchy(go, d, call);

    static void RequireActive(GameObject go)
    {
        if (!go.activeInHierarchy) throw new ArgumentException(go.name + " is not active");
    }

    /// <summary>
    /// Unlike input in a Unity player, where the EventSystem raycasts the pointer and sends events
    /// to whatever it hits first, Tap and Drag send pointer events straight up the named object's
    /// hierarchy through ExecuteEvents. An object lying under another one still gets them, and the
    /// only check is that the object is active.
    /// </summary>
    public static void Tap(GameObject go)
    {
        RequireActive(go);
        var d = Data(go);
        Input.mousePosition = go.transform.position;
        Input.Press();
        Send<IPointerDownHandler>(go, d, (h, e) => h.OnPointerDown(e));
        Loop.Frame();
        Input.Release();
        Send<IPointerUpHandler>(go, d, (h, e) => h.OnPointerUp(e));
        Send<IPointerClickHandler>(go, d, (h, e) => h.OnPointerClick(e));
        Loop.Frame();
    }

    /// <summary>
    /// OnBeginDrag is sent on the press itself, before any movement, whereas Unity's input module
    /// waits until the pointer passes the EventSystem's drag threshold. The drop goes only to the
    /// target's hierarchy, not to whatever lies under the pointer's last position.
    /// </summary>
    public static void Drag(GameObject go, GameObject target)
    {
        RequireActive(go);
        var d = Data(go);
        Vector3 from = go.transform.position, to = target.transform.position;
        Input.mousePosition = from;
        Input.Press();
        Send<IPointerDownHandler>(go, d, (h, e) => h.OnPointerDown(e));
        Send<IBeginDragHandler>(go, d, (h, e) => h.OnBeginDrag(e));
        Loop.Frame();
        for (int i = 1; i <= 5; i++)
        {
            var p = Vector3.Lerp(from, to, i / 5f);
            d.delta = (Vector2)(p - Input.mousePosition);
            Input.mousePosition = p;
            d.position = p;
            Send<IDragHandler>(go, d, (h, e) => h.OnDrag(e));
            Loop.Frame();
        }
        Input.Release();
        Send<IDropHandler>(target, d, (h, e) => h.OnDrop(e));
        Send<IEndDragHandler>(go, d, (h, e) => h.OnEndDrag(e));
        Send<IPointerUpHandler>(go, d, (h, e) => h.OnPointerUp(e));
        Loop.Frame();
    }

    /// <summary>The object and its children: active state, texts, sprites, fills, values, and triggers set since the last show.</summary>
    public static string Show(GameObject go)
    {
        var sb = new StringBuilder();
        Show(go, 0, sb);
        return sb.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder sb)
    {
        sb.Append(new string(' ', depth * 2)).Append(go.name).Append(go.activeInHierarchy ? "" : go.activeSelf ? " (hidden)" : " (inactive)");
        foreach (var c in go.GetComponents<Component>())
            switch (c)
            {
                case TMPro.TMP_Text t: sb.Append(" text=\"").Append(t.text).Append('"'); break;
                case Image i: sb.Append(" sprite=").Append(i.sprite == null ? "none" : i.sprite.name); if (i.type == Image.Type.Filled) sb.Append(" fill=").Append(F(i.fillAmount)); break;
                case SpriteRenderer s: sb.Append(" sprite=").Append(s.sprite == null ? "none" : s.sprite.name); break;
                case RawImage r: sb.Append(" texture=").Append(r.texture == null ? "none" : r.texture.name); break;
                case Slider s: sb.Append(" value=").Append(F(s.value)); break;
                case Toggle t: sb.Append(" isOn=").Append(t.isOn); break;
                case TMPro.TMP_Dropdown dd: sb.Append(" value=").Append(dd.value); break;
                case CanvasGroup g: sb.Append(" alpha=").Append(F(g.alpha)); break;
                case AudioSource au: sb.Append(" clip=").Append(au.clip == null ? "none" : au.clip.name).Append(" playing=").Append(au.isPlaying); break;
                case Camera cam: sb.Append(" position=").Append(cam.transform.position); break;
                case Rigidbody2D rb: sb.Append(" position=").Append((Vector3)rb.position); break;
                case Button b: if (!b.interactable) sb.Append(" (not interactable)"); break;
                case Animator a: if (a.triggersSet.Count > 0) sb.Append(" triggers=").Append(string.Join(",", a.triggersSet)); a.triggersSet.Clear(); break;
            }
        sb.AppendLine();
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1, sb);
    }

    static string F(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
}
