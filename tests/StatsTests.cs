/*
 * Tests for the stats screen. Each test opens it through a Session with the language preference
 * set to UK, then optionally rewrites one of two databases before the screen loads. After a 0.2
 * second wait it reads sprite names and Text labels from the scene. EraseAllBut leaves chosen
 * fighters standing across the listed universes, and Texts flattens one board row into its labels.
 * Later edits only show after another "wait 0.2", so every edit is followed by one before
 * asserting.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class StatsTests
{
    /// <summary>
    /// Database keys passed to Session.Edit: edits under Kills change the most-kills board and its
    /// winner, and edits under Standings change the universe rows and totals.
    /// </summary>
    const string Kills = "YOUR-PROJECT-ID.firebaseio.com", Standings = "game-database.example";

    /// <summary>
    /// Universes EraseAllBut walks; each needs a "universe"+n object under root["universes"], or
    /// AsObject is called on null and the edit throws.
    /// </summary>
    static readonly int[] Universes = { 2, 3, 4, 6, 7, 9, 10, 11 };

    /// <summary>
    /// The language is set before the caller's hook runs, so a hook can override it, as the Spanish
    /// test does, and its database edits are in place before "load stats".
    /// </summary>
    static Session Open(System.Action<Session> before = null)
    {
        var s = new Session(x =>
        {
            PlayerPrefs.SetString("Language", "UK");
            before?.Invoke(x);
        });
        s.Run("load stats", "wait 0.2");
        return s;
    }

    /// <summary>
    /// Takes the i-th row of the container and returns every Text below it in depth-first child
    /// order, so fixed indexes (0 count, 1 name, 2 solo line, 4 joint line) address labels.
    /// </summary>
    static string[] Texts(string container, int i) =>
        Find(container).transform.GetChild(i).GetComponentsInTree().Select(t => t.text).ToArray();

    /// <summary>Marks every fighter erased in one database but the given ones.</summary>
    static void EraseAllBut(JsonNode root, string fighterKey, params int[] keep)
    {
        foreach (int u in Universes)
        {
            foreach (var fighter in root["universes"]["universe" + u].AsObject())
            {
                // A fighter stays only when both its universe is listed and its key matches;
                // EraseAllBut(root, "fighter04", 11) leaves universe11's fighter04 as the single
                // "0".
                bool kept = keep.Contains(u) && fighter.Key == fighterKey;
                fighter.Value["erased"] = kept ? "0" : "1";
            }
        }
    }

    [Fact]
    public void MostKillsBoardShowsTheTopFive()
    {
        Open();
        // The slot's own sprite is the fighter and its first child Image carries the universe
        // frame.
        Assert.Equal(("u2f5", "u2frame"), (Sprite("slot1"), Find("slot1").transform.GetChild(0).GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { "2", "U2 Fighter 5", "Solo Kills: U4 Fighter 8, U9 Fighter 6", "1", "Joint Kills: U10 Fighter 3" }, Texts("mostkills", 0));
        Assert.Equal(new[] { "U2 Fighter 6", "U2 Fighter 8", "U6 Fighter 3", "U7 Fighter 1" }, Enumerable.Range(1, 4).Select(i => Texts("mostkills", i)[1]));
        Assert.Equal(("u7f1", "u7frame"), (Sprite("slot5"), Find("slot5").transform.GetChild(0).GetComponent<Image>().sprite.name));
        // Several fighters are still standing here, so the winner image shows no one.
        Assert.Equal("nowinner", Sprite("winner"));
    }

    [Fact]
    public void MostKillsLabelsFollowTheLanguageAndTheLastFighterStandingWins()
    {
        Open(s =>
        {
            PlayerPrefs.SetString("Language", "SPAIN");
            s.Edit(Kills, root => EraseAllBut(root, "fighter04", 11));
        });
        // One survivor in universe11 makes that fighter the winner.
        Assert.Equal("u11f4", Sprite("winner"));
        Assert.StartsWith("Solo Mata: ", Texts("mostkills", 0)[2]);
        Assert.StartsWith("Muertes conjuntas: ", Texts("mostkills", 0)[4]);
    }

    [Fact]
    public void StandingsRankUniversesByFightersLeftWithTotals()
    {
        Open();
        Assert.Equal(new[] { "10", "Universe 7", "God: Beerus\r\nAngel: Whis\r\nKai: Shin\r\nCaptain: Gohan\r\nKill Count : 4" }, Texts("standings", 0));
        // Eight rows are read but row8 has no sprite, and row7's count text is empty on the next
        // line.
        Assert.Equal(new[] { "u7badge", "u3badge", "u6badge", "u11badge", "u2badge", "u4badge", "u10badge", null },
            Enumerable.Range(1, 8).Select(i => Sprite("row" + i)));
        Assert.Equal(new[] { "9", "9", "9", "8", "8", "4", "" }, Enumerable.Range(1, 7).Select(i => Texts("standings", i)[0]));
        Assert.Equal(("FIGHTERS LEFT : 57", "ELIMINATIONS : 23", "WINNERS"), (Text("fightersLeft"), Text("eliminations"), Text("winners")));
        Assert.Equal("nowinner", Sprite("winningContainer"));
    }

    [Fact]
    public void StandingsShowTheLastUniverseAsWinner()
    {
        // Keeping only universe6's fighter1 puts universe6 first with 1 left and shows its badge
        // as winner.
        var s = Open(x => x.Edit(Standings, root => EraseAllBut(root, "fighter1", 6)));
        Assert.Equal(("u6badge", "1", "u6badge"), (Sprite("row1"), Texts("standings", 0)[0], Sprite("winningContainer")));
        // With no universe left the totals still follow the database.
        s.Edit(Standings, root =>
        {
            root["universes"]["universe6"]["fighter1"]["erased"] = "1";
            root["universes"]["totalKills"]["universe6"] = "6";
        });
        // The winner container keeps u6badge even after its last fighter is erased.
        s.Run("wait 0.2");
        Assert.Equal(("FIGHTERS LEFT : 56", "u6badge"), (Text("fightersLeft"), Sprite("winningContainer")));
    }

    [Fact]
    public void MostKillsShowNoWinnerWhileTwoFightersStandInDifferentTeams()
    {
        // Two survivors in universes 7 and 2 give no winner.
        Open(s => s.Edit(Kills, root => EraseAllBut(root, "fighter01", 7, 2)));
        Assert.Equal("nowinner", Sprite("winner"));
    }

    [Fact]
    public void StandingsListEachUniverseOnceAfterRepeatedAndCombinedEdits()
    {
        var s = Open();
        // Two separate edits, each redrawn after its own wait, must still leave universe3 listed
        // once.
        foreach (string fighter in new[] { "fighter1", "fighter2" })
        {
            s.Edit(Standings, root => root["universes"]["universe3"][fighter]["erased"] = "1");
            s.Run("wait 0.2");
        }
        Assert.Equal(new[] { "u7badge", "u6badge", "u11badge", "u2badge", "u4badge", "u3badge", "u10badge" },
            Enumerable.Range(1, 7).Select(i => Sprite("row" + i)));
        s.Edit(Standings, root =>
        {
            root["universes"]["universe6"]["fighter1"]["erased"] = "1";
            root["universes"]["totalKills"]["universe6"] = "6";
        });
        s.Run("wait 0.2");
        Assert.Equal(new[] { "u7badge", "u11badge", "u2badge", "u4badge", "u6badge", "u3badge", "u10badge" },
            Enumerable.Range(1, 7).Select(i => Sprite("row" + i)));
        // Row index 4 is universe6 with 8 left; the kill count is the fifth line of its
        // \r\n-joined details.
        Assert.Equal(("8", "Kill Count : 6"), (Texts("standings", 4)[0], Texts("standings", 4)[2].Split("\r\n")[4]));
        Assert.Equal("FIGHTERS LEFT : 56", Text("fightersLeft"));
    }

    [Fact]
    public void EditsRedrawBothBoards()
    {
        var s = Open();
        // One edit to each database followed by a single wait must redraw both boards.
        s.Edit(Kills, root =>
        {
            EraseAllBut(root, "fighter02", 3);
            root["universes"]["universe3"]["fighter02"]["singleKills"] = "9";
        });
        s.Edit(Standings, root => root["universes"]["universe7"]["fighter1"]["erased"] = "1");
        s.Run("wait 0.2");
        Assert.Equal(("u3f2", "9", "U3 Fighter 2"), (Sprite("slot1"), Texts("mostkills", 0)[0], Texts("mostkills", 0)[1]));
        Assert.Equal("u3f2", Sprite("winner"));
        // Losing fighter1 drops universe7 below universes 3 and 6.
        Assert.Equal(new[] { "u3badge", "u6badge", "u7badge" }, Enumerable.Range(1, 3).Select(i => Sprite("row" + i)));
        Assert.Equal("9", Texts("standings", 2)[0]);
    }
}

static class TreeExtensions
{
    /// <summary>
    /// Recurses through child transforms only, listing each child's own Text before its
    /// descendants' and skipping the starting transform.
    /// </summary>
    public static Text[] GetComponentsInTree(this Transform t) =>
        t.Cast<Transform>().SelectMany(c => (c.GetComponent<Text>() is Text x ? new[] { x } : new Text[0]).Concat(c.GetComponentsInTree())).ToArray();
}
