// The start: does Unity's part. It builds the scenes (Scenes.cs), starts at Manu, runs frames and reads one
// command a line from standard input: show, click N, key K, press NAME, set NAME VALUE, wait S.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by the Application.quitting handler that Start adds. Main checks it before reading each
    /// line, so a quit ends the loop even with input left.
    /// </summary>
    static bool quit;

    static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Console.Write(Run(line));
    }

    public static void Start()
    {
        // LoadScene only names the pending scene; nothing of Manu exists until Engine.Frame runs.
        Scenes.Register();
        Application.quitting += () => quit = true;
        SceneManager.LoadScene("Manu");
        Engine.Frame();
        Engine.Frame();
    }

    // runs one command; what it prints is returned
    public static string Run(string line)
    {
        // The line splits into at most two parts, the verb and the rest, so "set name1 Ann Lee"
        // keeps "name1 Ann Lee" together. A blank line gives [""] and prints nothing.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": return "";
            case "show": return Show();
            case "wait":
                // Invariant culture makes "0.5" parse the same on every locale. A wait returns
                // here and runs no extra frame.
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                return "";
            case "click":
                GameObject stone = GameObject.Find(argument);
                if (stone == null) return "no stone " + argument + "\n";
                // The click is simulated by putting the mouse at the stone's screen position with
                // the button down. The game's scripts see it in the frame run at the end.
                Input.mousePosition = Camera.main.WorldToScreenPoint(stone.transform.position);
                Input.mouseButtonDown = true;
                break;
            case "key":
                // The match ignores case, so "space" matches KeyCode.Space.
                if (!Enum.TryParse(argument, true, out KeyCode key)) return "no key " + argument + "\n";
                Input.keysDown.Add(key);
                break;
            case "press":
                Button button = Active<Button>(argument);
                if (button == null) return "no button " + argument + "\n";
                button.onClick.Invoke();
                break;
            case "set":
                string[] nameValue = argument.Split(' ', 2);
                string value = nameValue.Length > 1 ? nameValue[1] : "";
                // One name is looked up as all three controls, and a slider wins over a toggle,
                // which wins over an input field. A toggle turns on only for "on", "true" or "1";
                // any other value turns it off.
                Slider slider = Active<Slider>(nameValue[0]);
                Toggle toggle = Active<Toggle>(nameValue[0]);
                InputField field = Active<InputField>(nameValue[0]);
                if (slider != null) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                else if (toggle != null) toggle.isOn = value == "on" || value == "true" || value == "1";
                else if (field != null) field.text = value;
                else return "no control " + nameValue[0] + "\n";
                break;
            default: return "unknown command: " + line + "\n";
        }
        // Only commands that changed input or a control get here; the error returns above run no
        // frame.
        if (Engine.Frame()) Engine.Frame();
        return "";
    }

    /// <summary>
    /// Inactive objects are skipped. The first object in Engine.Objects with a matching name and a
    /// T is taken, and null comes back when none has one.
    /// </summary>
    static T Active<T>(string name) where T : Component
    {
        return Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    // the scene's name, the board (top row first) and every active Text, then the active controls
    public static string Show()
    {
        var screen = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + "\n");
        // Stones are active objects with a BoxCollider2D and an integer name. Grouping by name
        // keeps one object per index.
        var stones = Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider2D>() != null && int.TryParse(g.name, out _))
            .GroupBy(g => g.name).Select(same => same.First());
        // Rows are grouped by y rounded to three decimals, so 1.0 and 0.99996 share a row. Rows
        // print top first, and stones print left to right.
        foreach (var row in stones.GroupBy(s => Math.Round(s.transform.position.y, 3)).OrderByDescending(r => r.Key))
            screen.AppendLine(string.Concat(row.OrderBy(s => s.transform.position.x).Select(s => Piece(s.GetComponent<SpriteRenderer>().color))));
        var controls = new StringBuilder();
        // Text lines go into the screen after the board, while the controls gather into the single
        // "controls:" line added at the end.
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            if (g.GetComponent<Text>() != null) screen.AppendLine(g.name + ": " + g.GetComponent<Text>().text);
            if (g.GetComponent<Button>() != null) controls.Append(" [" + g.name + "]");
            if (g.GetComponent<Slider>() != null) controls.Append(" " + g.name + "=" + g.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
            if (g.GetComponent<Toggle>() != null) controls.Append(" " + g.name + "=" + (g.GetComponent<Toggle>().isOn ? "on" : "off"));
            if (g.GetComponent<InputField>() != null) controls.Append(" " + g.name + "=\"" + g.GetComponent<InputField>().text + "\"");
            if (g.GetComponent<Image>() != null) controls.Append(" <" + g.name + " " + g.GetComponent<Image>().color + ">");
        }
        return screen.Append("controls:").Append(controls).AppendLine().ToString();
    }

    // '.' a free stone, Y/R a piece of player 1/2, y/r a scored, faded piece
    static char Piece(Color color)
    {
        // Alpha is forced to 1 for the comparison, so a faded stone still matches its player's
        // colour. The original alpha then picks the case: red at 0.35 gives 'r', full red gives
        // 'R', and white gives '.'.
        Color opaque = color;
        opaque.a = 1;
        char piece = opaque == MenuSittings.Player1Color ? 'y' : opaque == MenuSittings.Player2Color ? 'r' : '.';
        return color.a == 1 ? char.ToUpper(piece) : piece;
    }
}
