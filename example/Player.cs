/*
 * Runs the game as a text-driven session. It reads the command-line options, loads any saved prefs
 * file and starts the first scene. It then reads standard input line by line, echoes each line
 * with "> " and runs it as a command. Each command acts on the live objects in Host and then
 * advances one or more Host frames.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game at Logo and plays it from commands, one a line: click NAME, type NAME TEXT,
/// tap, swipe DX, hold KEY SECONDS, wait SECONDS, screen.
/// </summary>
public static class Player
{
    public static void Main(string[] _Args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        string _Prefs = "player.prefs.json";
        for (int i = 0; i < _Args.Length; i++)
        {
            // Each option that takes a value reads it from the next argument and moves past it
            // with ++i. Arguments that match no option are ignored.
            if (_Args[i] == "--prefs") _Prefs = _Args[++i];
            else if (_Args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(_Args[++i]);
            else if (_Args[i] == "--test-story") Scenes.TestStory = true;
        }
        // Setting FilePath loads any saved values from that file at once. This has to happen
        // before Start, so that the scene scripts read the saved prefs rather than the defaults.
        PlayerPrefs.FilePath = _Prefs;
        Start();
        string _Line;
        while ((_Line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + _Line);
            Run(_Line);
        }
    }

    /// <summary>Loads Logo; with the test story, the Story scene once the singletons have loaded.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        // One frame lets the Logo scene's freshly built objects run before anything else happens.
        Host.Frame();
        if (Scenes.TestStory)
        {
            Host.Frames(0.5f);
            SceneManager.LoadScene("Story");
            Host.Frame();
        }
        Host.Frame();
    }

    public static void Run(string _Line)
    {
        // The count of 3 keeps the TEXT of a type command whole, spaces included. For example,
        // "type PlayerName Ann Lee" splits into "type", "PlayerName" and "Ann Lee".
        string[] _Words = _Line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (_Words.Length == 0) return;
        // Parses with the invariant culture, so "0.5" reads the same under any system locale.
        float Number(int i) => float.Parse(_Words[i], CultureInfo.InvariantCulture);
        switch (_Words[0])
        {
            case "click":
                Click(_Words[1]);
                Host.Frame();
                break;
            case "type":
                // Only active Text objects are found. A type command with no TEXT sets the text to
                // empty.
                Text _Text = Find<Text>(_Words[1]);
                if (_Text == null) Console.WriteLine("no text " + _Words[1]);
                else _Text.text = _Words.Length > 2 ? _Words[2] : string.Empty;
                Host.Frame();
                break;
            case "tap":
                // Press and release each get their own frame, so the scripts see the mouse-down
                // flag on one frame and the mouse-up flag on the next.
                Input.PressMouse();
                Host.Frame();
                Input.ReleaseMouse();
                Host.Frame();
                break;
            case "swipe":
                // The pointer presses at x 500 and releases at x 500 + DX. For example, "swipe
                // -200" releases at x 300.
                Input.mousePosition = new Vector3(500, 500, 0);
                Input.PressMouse();
                Host.Frame();
                Input.mousePosition = new Vector3(500 + Number(1), 500, 0);
                Input.ReleaseMouse();
                Host.Frame();
                break;
            case "hold":
                KeyCode _Key = Enum.Parse<KeyCode>(_Words[1]);
                Input.Press(_Key);
                Host.Frames(Number(2));
                Input.Release(_Key);
                Host.Frame();
                break;
            case "wait":
                Host.Frames(Number(1));
                break;
            case "screen":
                Screen();
                break;
            default:
                Console.WriteLine("unknown command: " + _Words[0]);
                break;
        }
    }

    /// <summary>
    /// Returns the component from the first active object with this name that has one. Inactive
    /// objects never match.
    /// </summary>
    static T Find<T>(string _Name) where T : class
    {
        return Host.Objects.Where(o => o.name == _Name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static void Click(string _Name)
    {
        // The lookup includes inactive objects, so a button that exists but is hidden is reported
        // as "not shown" rather than "no button".
        Button _Btn = Host.Objects.Where(o => o.name == _Name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (_Btn == null) Console.WriteLine("no button " + _Name);
        else if (!_Btn.gameObject.activeInHierarchy) Console.WriteLine("button " + _Name + " is not shown");
        else if (!_Btn.interactable) Console.WriteLine("button " + _Name + " is not interactable");
        else
        {
            // An exception thrown by a click handler is logged, so the command loop keeps reading
            // lines.
            try
            {
                _Btn.onClick.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    static void Screen()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (GameObject _Obj in Host.Objects.Where(o => o.activeInHierarchy).ToList())
        {
            Text _Ui = _Obj.GetComponent<Text>();
            // A UI Text counts only when its alpha is above 0; otherwise the object's TextMesh
            // text is used, if it has one. Newlines are escaped so that each object prints on a
            // single line.
            string _Text = _Ui != null && _Ui.color.a > 0 ? _Ui.text : _Obj.GetComponent<TextMesh>()?.text;
            if (_Text != null) Console.WriteLine("  text " + _Obj.name + ": " + _Text.Replace("\n", "\\n"));
            Button _Btn = _Obj.GetComponent<Button>();
            if (_Btn != null) Console.WriteLine("  button " + _Obj.name + (_Btn.interactable ? string.Empty : " (not interactable)"));
        }
    }
}
