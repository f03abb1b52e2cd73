// The engine's host part: starts the game at main_stage, takes typed commands, runs the frames and
// prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class Host
{
    /// <summary>
    /// The writer for command feedback and the screen dump; Start also hands it to Engine.Output.
    /// </summary>
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>The sample databases in stubs/Firebase/data of the checkout that built the example.</summary>
    public static string DatabaseFolder =>
        typeof(Host).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "DatabaseFolder").Value;

    /// <summary>
    /// FIREBASE_DATA_DIR is set only when it is unset or empty, so a value given by the caller
    /// wins. The loop stops at end of input, on quit, or when Engine.QuitRequested is already true
    /// before the next read, and the exit code is 0 in every case.
    /// </summary>
    public static int Main()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIREBASE_DATA_DIR")))
        {
            Environment.SetEnvironmentVariable("FIREBASE_DATA_DIR", DatabaseFolder);
        }
        var host = new Host(Console.Out);
        host.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
        {
            if (!host.Execute(line)) break;
        }
        return 0;
    }

    /// <summary>Starts the player afresh and loads main_stage.</summary>
    public void Start()
    {
        Engine.Output = output;
        Engine.Reset();
        Scenes.Register();
        Load("main_stage");
    }

    /// <summary>Runs one typed command; false for quit.</summary>
    public bool Execute(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; only the first two words count,
        // plus a third for click.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "load":
                Load(rest);
                break;
            case "click":
                Click(rest, words.Length > 2 ? int.Parse(words[2]) : 1);
                break;
            case "key":
                // Key names parse case-insensitively, so "key space" holds KeyCode.Space for one
                // stepped frame.
                Engine.HoldKey(Enum.Parse<KeyCode>(rest, true));
                Engine.Step();
                break;
            case "swipe":
                // Any word other than "left", including none, swipes to the right.
                Swipe(rest == "left" ? -1 : 1);
                break;
            case "wait":
                // The invariant culture makes "0.5" parse the same under any locale.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Step();
    }

    void Click(string name, int n)
    {
        // The nth object with that exact name, in hierarchy order, is chosen, so "click play 2"
        // skips the first "play". An n of 0 or below skips nothing and takes the first match. A
        // match without a Button reports the same way as no match.
        Button button = Engine.Hierarchy().Select(h => h.go).Where(go => go.name == name).Skip(n - 1).FirstOrDefault()?.GetComponent<Button>();
        if (button == null)
        {
            output.WriteLine("no button named " + name + (n > 1 ? " " + n : ""));
            return;
        }
        // The listeners run inside an engine step, not directly from here.
        Engine.Step(button.onClick.Invoke);
    }

    /// <summary>Drags the pointer across half the screen over four frames.</summary>
    void Swipe(int direction)
    {
        // For direction 1 the pointer goes through x 270, 450, 630 and 810; for -1 it goes from
        // 810 down to 270. That is 540 px, half the 1080 canvas width, at y 960, the middle of its
        // 1920 height. The first point presses and the last releases.
        float start = 540 - direction * 270;
        for (int i = 0; i <= 3; i++)
        {
            Engine.SetPointer(new Vector3(start + direction * 180 * i, 960, 0), i == 0, i == 3);
            Engine.Step();
        }
    }

    void Show()
    {
        output.WriteLine("== " + Engine.ActiveScene + " at " + Engine.Now.ToString("0.00", CultureInfo.InvariantCulture) + " s");
        foreach (var (go, depth) in Engine.Hierarchy())
        {
            // Each hierarchy level indents two more spaces.
            string line = new string(' ', depth * 2) + go.name;
            // The default tag "Untagged" is left out to keep lines short.
            if (go.tag != "Untagged") line += " #" + go.tag;
            Text text = go.GetComponent<Text>();
            // A CRLF becomes " / " so each object stays on one line; null text prints as empty
            // quotes, and a disabled Text is marked hidden.
            if (text != null) line += " \"" + (text.text ?? "").Replace("\r\n", " / ") + "\"" + (text.enabled ? "" : " (hidden)");
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) line += " [" + image.sprite.name + "]";
            // Positions print only for non-UI objects away from the origin.
            if (!(go.transform is RectTransform) && go.transform.position.magnitude > 0) line += " at " + go.transform.position;
            Vector3 scale = go.transform.localScale;
            // Only the x scale is checked, so the GodTube player shows "scale 4".
            if (scale.x != 1) line += " scale " + scale.x.ToString("0.##", CultureInfo.InvariantCulture);
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null) line += " alpha " + group.alpha.ToString("0.00", CultureInfo.InvariantCulture);
            float turn = go.transform.rotation.eulerAngles.z;
            if (turn != 0) line += " @" + turn.ToString("0.0", CultureInfo.InvariantCulture) + "deg";
            VideoPlayer video = go.GetComponent<VideoPlayer>();
            if (video != null) line += " {" + video.url + (video.isPlaying ? " playing" : " stopped") + "}";
            output.WriteLine(line);
        }
        // GroupBy keeps the order of first appearance, so the clips click, spin, click print click
        // x2 first, then spin.
        var sounds = Engine.TakeSounds();
        // Each clip once, in the order first played, with how often it played.
        if (sounds.Count > 0) output.WriteLine("sounds: " + string.Join(", ", sounds.GroupBy(c => c).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
    }
}
