/*
 * Builds the stats scene from two panels. The kills board has a winner image and five slots, each
 * with five tagged labels. The universe standings have a winning image, eight rows of three tagged
 * labels and five summary labels. The killsTable and universeTable components get their containers
 * and labels directly, and their per-universe sprites through reflection over Tournament. A back
 * button returns to main_stage.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The stats screen: the most-kills board with its winner and the universe standings.</summary>
    static void Stats()
    {
        GameObject canvas = Canvas();

        GameObject kills = Obj("killsTable", canvas);
        GameObject winner = Picture("winner", kills, "nowinner").gameObject;
        GameObject mostKills = Obj("mostkills", kills);
        for (int i = 1; i <= 5; i++)
        {
            // Slots and frames start with no sprite.
            GameObject slot = Picture("slot" + i, mostKills).gameObject;
            GameObject frame = Picture("frame", slot).gameObject;
            Label("kill_count", frame, "", "kill_count");
            Label("name", frame, "", "name");
            Label("info", frame, "", "info");
            Label("jointKills", frame, "", "jointKills");
            Label("jointNames", frame, "", "jointNames");
        }
        Add<killsTable>(kills, c =>
        {
            c.winner = winner;
            c.mostKillsFightersContainer = mostKills;
            foreach (int u in Tournament)
            {
                // For universe 2 this sets field u2 to the "u2frame" sprite and u2f1 to u2f10 to
                // "u2f1" to "u2f10". killsTable must have each of these public fields, or GetField
                // returns null and SetValue throws.
                typeof(killsTable).GetField("u" + u).SetValue(c, Art("u" + u + "frame"));
                for (int m = 1; m <= 10; m++) typeof(killsTable).GetField("u" + u + "f" + m).SetValue(c, Art("u" + u + "f" + m));
            }
        });

        GameObject table = Obj("universeTable", canvas);
        GameObject winning = Picture("winningContainer", table, "nowinner").gameObject;
        GameObject standings = Obj("standings", table);
        // There are eight rows, as many as Tournament has entries.
        for (int i = 1; i <= 8; i++)
        {
            GameObject row = Picture("row" + i, standings).gameObject;
            GameObject labels = Obj("labels", row);
            Label("kill_count", labels, "", "kill_count");
            Label("name", labels, "", "name");
            Label("info", labels, "", "info");
        }
        Add<universeTable>(table, c =>
        {
            // The standings container goes into the field named mostKillsFightersContainer.
            c.mostKillsFightersContainer = standings;
            c.winningContainer = winning;
            c.fighterLeftText = Label("fightersLeft", table);
            c.eliminationsText = Label("eliminations", table);
            c.winnersText = Label("winners", table);
            c.winfighterText = Label("winfighter", table);
            c.winuniverseText = Label("winuniverse", table);
            foreach (int u in Tournament)
            {
                // Each universe needs public fields such as u2Badge and u2Container.
                typeof(universeTable).GetField("u" + u + "Badge").SetValue(c, Art("u" + u + "badge"));
                typeof(universeTable).GetField("u" + u + "Container").SetValue(c, Art("u" + u + "container"));
            }
        });
        Back(canvas);
    }
}
