using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the example host on a fresh copy of the sample databases and an empty saved-settings
/// file, with what it prints kept.
/// </summary>
public sealed class Session
{
    public readonly StringWriter Output = new StringWriter();
    public readonly string Data;
    readonly Host host;

    public Session(Action<Session> beforeStart = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Data = Path.Combine(folder, "data");
        Directory.CreateDirectory(Data);
        foreach (string file in Directory.GetFiles(Host.DatabaseFolder)) File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
        Environment.SetEnvironmentVariable("FIREBASE_DATA_DIR", Data);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "prefs.json"));
        marblelights.waitForDB = true;
        ZenOhFalling.fallReady = false;
        beforeStart?.Invoke(this);
        host = new Host(Output);
        host.Start();
    }

    /// <summary>Starts the game again on the same databases and saved settings.</summary>
    public void Restart() => host.Start();

    public void Run(params string[] commands)
    {
        foreach (string command in commands) host.Execute(command);
    }

    /// <summary>The text of what "show" prints now.</summary>
    public string Show()
    {
        int start = Output.GetStringBuilder().Length;
        host.Execute("show");
        return Output.ToString().Substring(start);
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static int Count(string name) => Engine.Hierarchy().Count(h => h.go.name == name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Sprite(string name) => Get<UnityEngine.UI.Image>(name).sprite?.name;

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    /// <summary>Rewrites one database file through a change to its parsed JSON.</summary>
    public void Edit(string host, Action<System.Text.Json.Nodes.JsonNode> change)
    {
        string file = Path.Combine(Data, host + ".json");
        var root = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(file));
        change(root);
        File.WriteAllText(file, root.ToJsonString());
    }
}
