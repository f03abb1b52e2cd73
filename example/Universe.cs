/*
 * Builds one tournament universe's screen for u. It makes an info-panel prefab and three
 * first-visit dialog prefabs, which all go to characterInfo on the board. Ten fighter tiles each
 * carry their own character_in_out toggle and two tagged labels, and ten info buttons call
 * characterInfo.infobutton with a zero-based index. A check button reads the database for
 * "universe" + u, and a back button returns to main_stage.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The tournament universes, each with its own screen.</summary>
    public static readonly int[] Tournament = { 2, 3, 4, 6, 7, 9, 10, 11 };

    /// <summary>One tournament universe's screen: its ten fighters, their info and the database check.</summary>
    static void Universe(int u)
    {
        GameObject canvas = Canvas();

        // The info panel is a parentless prefab handed to characterInfo.info.
        GameObject info = Engine.Prefab(Picture("characterinfo", null, "infopanel").gameObject);
        Label("name", info, "", "name");
        Picture("profilepic", info, null, "profilepic");
        Label("infotext", info, "", "infotext");
        // The label is named eliminations but tagged "erased".
        Label("eliminations", info, "", "erased");
        Btn("close", info, "close").tag = "infoclose";

        GameObject board = Obj("characters", canvas);
        Add<AudioSource>(board);
        characterInfo characters = Add<characterInfo>(board, c =>
        {
            c.universeX = "universe" + u;
            c.characterContainerSprite = Art("alive");
            c.deadCharacterContainerSprite = Art("dead");
            c.info = info;
            // The first dialog's text is null, which Dialog turns into an empty label.
            c.firstTimeDialog = Dialog("firsttime1", null);
            c.firstTimeSecondDialog = Dialog("firsttime2", "Fighters eliminated in the show are shown dark, with who eliminated them.");
            c.firstTimeThirdDialog = Dialog("firsttime3", "The screens follow the tournament live.");
            c.click = Sound("click");
            // The fields are zero-based while the sprites are one-based, so for u = 2, fighter0
            // gets "u2f1" and fighter9 gets "u2f10".
            for (int m = 0; m < 10; m++) typeof(characterInfo).GetField("fighter" + m).SetValue(c, Art("u" + u + "f" + (m + 1)));
        });

        for (int m = 1; m <= 10; m++)
        {
            // Every tile starts tagged "alive" with the alive sprite.
            Button tile = Btn("fighter" + m, board, "alive");
            tile.tag = "alive";
            character_in_out inOut = Add<character_in_out>(tile.gameObject, c =>
            {
                c.characterContainerSprite = Art("alive");
                c.deadCharacterContainerSprite = Art("dead");
                c.click = Sound("click");
            });
            tile.onClick.AddListener(inOut.deathSwitch);
            GameObject labels = Obj("labels", tile.gameObject);
            Label("kill_count", labels, "", "kill_count");
            Label("killed_by", labels, "", "killed_by");
        }

        GameObject infos = Obj("infos", canvas);
        for (int m = 1; m <= 10; m++)
        {
            // The for variable m is one variable shared by all iterations, so each lambda needs
            // its own copy. Without it, every button would call infobutton(10) after the loop
            // ends; with it, info1 calls infobutton(0).
            int index = m - 1;
            Btn("info" + m, infos, "info", () => characters.infobutton(index));
        }

        Button check = Btn("check", canvas, "check");
        checkDatabase database = Add<checkDatabase>(check.gameObject);
        check.onClick.AddListener(() => database.checkDB("universe" + u));
        Back(canvas);
    }

    /// <summary>A first-visit dialog prefab: its text (tagged info) and a close button (tagged infoclose).</summary>
    static GameObject Dialog(string name, string text)
    {
        // Dialogs are parentless prefabs made from the "dialog" sprite.
        GameObject dialog = Engine.Prefab(Picture(name, null, "dialog").gameObject);
        Label("text", dialog, text ?? "", "info");
        Btn("close", dialog, "close").tag = "infoclose";
        return dialog;
    }
}
