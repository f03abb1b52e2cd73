/*
 * Tests for a single universe screen. Open stores firstTime = 2 so the first-visit dialogs stay
 * closed, then loads the screen and waits 0.2 seconds. Fighter tiles are read through their tag
 * and sprite ("alive" or "dead") and labels found by tag under the tile's first child. Database
 * edits show after a wait, while a per-fighter PlayerPrefs int overrides the database and is
 * written by tile clicks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class UniverseTests
{
    /// <summary>A session past the first-visit dialogs, on the screen of one universe.</summary>
    static Session Open(string universe, System.Action<Session> before = null)
    {
        var s = new Session(x =>
        {
            // 2 is the value stored once all three dialogs are closed, as the dialog test checks.
            PlayerPrefs.SetInt("firstTime", 2);
            before?.Invoke(x);
        });
        s.Run("load " + universe, "wait 0.2");
        return s;
    }

    static Transform Tile(int m) => Find("fighter" + m).transform;

    /// <summary>
    /// Searches only the direct children of the tile's first child; First throws if no label
    /// carries the tag.
    /// </summary>
    static Text Label(int m, string tag) => Tile(m).GetChild(0).Cast<Transform>().First(t => t.tag == tag).GetComponent<Text>();

    [Fact]
    public void FightersShowTheirStateFromTheDatabaseAndFollowEdits()
    {
        var s = Open("universe2");
        // An alive fighter shows its kill count with an empty killed-by label.
        Assert.Equal(("alive", "alive", "2", ""), (Tile(5).tag, Sprite("fighter5"), Label(5, "kill_count").text, Label(5, "killed_by").text));
        Assert.Equal(("dead", "dead"), (Tile(3).tag, Sprite("fighter3")));
        Assert.StartsWith("U", Label(3, "killed_by").text);
        s.Edit("fighters-db.example", root =>
        {
            root["universes"]["universe2"]["fighter1"]["erased"] = "1";
            root["universes"]["universe2"]["fighter1"]["erasedby"] = "U7 Fighter 1";
            root["universes"]["universe2"]["fighter1"]["killCount"] = "4";
        });
        s.Run("wait 0.2");
        Assert.Equal(("dead", "dead", "4", "U7 Fighter 1"), (Tile(1).tag, Sprite("fighter1"), Label(1, "kill_count").text, Label(1, "killed_by").text));
    }

    [Fact]
    public void SavedInOutStateWinsOverTheDatabase()
    {
        Open("universe2", _ =>
        {
            // 2 marks a fighter dead and 1 alive, matching the values tile clicks store, so
            // fighter1 turns dead and fighter3 alive against the database.
            PlayerPrefs.SetInt("U2 Fighter 1", 2);
            PlayerPrefs.SetInt("U2 Fighter 3", 1);
        });
        Assert.Equal(("dead", "alive"), (Tile(1).tag, Tile(3).tag));
        // Forcing a fighter alive keeps the killed-by text from the database.
        Assert.StartsWith("U", Label(3, "killed_by").text);
    }

    [Fact]
    public void FirstVisitShowsThreeDialogsInTurnOnlyOnce()
    {
        // No setup hook leaves firstTime unset, so the dialogs appear.
        var s = new Session();
        s.Run("load universe7");
        Assert.StartsWith("Selecting a character will eliminate them", Get<Text>("text").text);
        s.Run("click close");
        // Each close removes the current dialog and creates the next.
        Assert.Equal((0, 1), (Count("firsttime1(Clone)"), Count("firsttime2(Clone)")));
        s.Run("click close");
        Assert.Equal((0, 1), (Count("firsttime2(Clone)"), Count("firsttime3(Clone)")));
        s.Run("click close");
        Assert.Equal(0, Count("firsttime3(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("firstTime"));
        s.Run("load universe7");
        Assert.Equal(0, Count("firsttime1(Clone)"));
    }

    [Fact]
    public void InfoOpensOnePopupForTheChosenFighter()
    {
        var s = Open("universe7");
        s.Run("click info3");
        Assert.Equal(("Name : U7 Fighter 3", "CHARACTER INFO : Fighter 3 of universe 7.", " Eliminations : none", "u7f3"),
            (Text("name"), Text("infotext"), Text("eliminations"), Sprite("profilepic")));
        s.Run("click info1");
        // A second info click replaces the popup instead of stacking another.
        Assert.Equal(1, Count("characterinfo(Clone)"));
        Assert.Equal(("Name : U7 Fighter 1", "u7f1"), (Text("name"), Sprite("profilepic")));
        Assert.Contains("U3 Fighter 5", Text("eliminations"));
        s.Run("click close");
        Assert.Equal(0, Count("characterinfo(Clone)"));
        s.Edit("fighters-db.example", root =>
        {
            root["universes"]["universe7"]["fighter5"]["name"] = "Renamed";
            root["universes"]["universe7"]["fighter5"]["info"] = "New info.";
        });
        // The popup reads the edited name and info, so it draws from current database data.
        s.Run("wait 0.2", "click info5");
        Assert.Equal(("Name : Renamed", "CHARACTER INFO : New info."), (Text("name"), Text("infotext")));
    }

    [Fact]
    public void TileClickTogglesTheFighterAndIsKept()
    {
        var s = Open("universe7");
        s.Run("click fighter1");
        // A click marks the fighter dead, enables the killed-by label and stores 2, which survives
        // a reload.
        Assert.Equal(("dead", "dead", true, 2), (Tile(1).tag, Sprite("fighter1"), Label(1, "killed_by").enabled, PlayerPrefs.GetInt("U7 Fighter 1")));
        s.Run("load universe7", "wait 0.2");
        Assert.Equal("dead", Tile(1).tag);
        s.Run("click fighter1");
        Assert.Equal(("alive", "alive", false, 1), (Tile(1).tag, Sprite("fighter1"), Label(1, "killed_by").enabled, PlayerPrefs.GetInt("U7 Fighter 1")));
    }

    [Fact]
    public void EveryFourthUniverseScreenShowsAnInterstitial()
    {
        var s = Open("universe7");
        // No interstitial by 2.5 s on the fourth screen, exactly one by 3.1 s, and a fifth screen
        // adds none within 3.2 s.
        s.Run("wait 3", "load universe3", "wait 3", "load universe4", "wait 3", "load universe6", "wait 2.5");
        Assert.DoesNotContain("[ads] interstitial shown", s.Output.ToString());
        s.Run("wait 0.6");
        Assert.Single(s.Output.ToString().Split('\n'), l => l.StartsWith("[ads] interstitial shown"));
        s.Run("load universe7", "wait 3.2");
        Assert.Single(s.Output.ToString().Split('\n'), l => l.StartsWith("[ads] interstitial shown"));
    }

    [Fact]
    public void CheckPrintsOneLinePerFighter()
    {
        var s = Open("universe9");
        s.Run("click check", "wait 0.1");
        string[] lines = s.Output.ToString().Split('\n').Where(l => l.StartsWith("fighter index : ")).ToArray();
        Assert.Equal(10, lines.Length);
        // The tenth line carries key universe9fighter10, so lines follow fighter order.
        Assert.Contains("key = universe9fighter10", lines[9]);
    }
}
