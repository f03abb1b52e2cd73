/*
 * Builds the main menu scene. It makes a globals object, a theme object that plays a sound, a
 * parentless notice prefab, and a canvas holding the menu labels, a settings panel, exit and link
 * buttons, the twelve-button universe wheel and a splash. Each component's inspector fields are
 * set in the callback passed to Add. Its button's onClick then gets the component's method as a
 * listener, as the inspector would wire it.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The main menu: settings, the universe wheel and the links to the other screens.</summary>
    static void MainStage()
    {
        // The globals object has no parent, so it sits outside the canvas.
        Add<globals>(new GameObject("globals"));
        GameObject canvas = Canvas();

        GameObject menu = Obj("menu", canvas);
        Add<CanvasMainText>(menu, c =>
        {
            c.statsText = Label("statsText", menu, "STATS");
            c.godtubeText = Label("godtubeText", menu, "GOD TUBE");
            c.zenaText = Label("zenaText", menu, "ZEN OH SAMA");
        });

        GameObject settings = Obj("settings", canvas);
        Add<canvasUpdater>(settings, c =>
        {
            c.languageText = Label("languageText", settings);
            c.musicText = Label("musicText", settings);
            c.fxText = Label("fxText", settings);
        });
        // Each language button starts with its _off sprite; its languageButton holds both sprites
        // and the language name captured from this iteration.
        foreach (string language in new[] { "UK", "SPAIN", "FRENCH", "ITALIAN" })
        {
            Button b = Btn(language, settings, language + "_off");
            languageButton l = Add<languageButton>(b.gameObject, c =>
            {
                c.on = Art(language + "_on");
                c.off = Art(language + "_off");
                c.language = language;
                c.click = Sound("click");
            });
            b.onClick.AddListener(l.languageBtnPressed);
        }
        Button fx = Btn("fx", settings, "fx_on");
        fxButton f = Add<fxButton>(fx.gameObject, c =>
        {
            c.characterContainerSprite = Art("fx_on");
            c.deadCharacterContainerSprite = Art("fx_off");
            c.click = Sound("click");
        });
        fx.onClick.AddListener(f.fxBtnPressed);
        // The music button's only listener is globals.musicOn, reached through the type, so it
        // needs no component instance.
        Btn("music", settings, "music", globals.musicOn);

        // The theme object is also parentless; its AudioSource gets the theme clip before the
        // audio component is added.
        GameObject theme = new GameObject("theme");
        Add<AudioSource>(theme, a => a.clip = Sound("theme"));
        Add<audio>(theme);

        Button exit = Btn("exit", canvas, "exit");
        exitBtn e = Add<exitBtn>(exit.gameObject, c => c.click = Sound("click"));
        exit.onClick.AddListener(e.exit);
        // Each link gets its own exitBtn, and the lambda passes the scene name from its own
        // iteration, such as "stats".
        foreach (string scene in new[] { "stats", "godtube", "zenoh", "universes" })
        {
            Button b = Btn(scene, canvas, scene);
            exitBtn link = Add<exitBtn>(b.gameObject, c => c.click = Sound("click"));
            b.onClick.AddListener(() => link.levelSelect(scene));
        }

        // The notice prefab is given to the arrow spinner as its textObject.
        GameObject notice = Engine.Prefab(Obj("notice", null));
        Label("noticetext", notice);
        GameObject wheel = Obj("wheel", canvas);
        GameObject arrow = Obj("arrow", wheel);
        Add<AudioSource>(arrow);
        arrow_spin spin = Add<arrow_spin>(arrow, c =>
        {
            c.smooth = 3f;
            c.MaxVol = 0.5f;
            c.spin = Sound("spin");
            c.click = Sound("click");
            c.backingTrack = Sound("backing");
            c.textObject = notice;
            c.canvas = canvas;
        });
        for (int n = 1; n <= 12; n++)
        {
            // Four universes take no part in the tournament: their level shows the notice instead.
            string level = (n == 1 || n == 5 || n == 8 || n == 12 ? "newuniverse" : "universe") + n;
            // Twelve buttons split the circle into 30 degree slices, and each angle is a slice's
            // centre: n = 1 gives 15 and n = 12 gives 345.
            float angle = 30 * n - 15;
            // The listeners run in order, so the level name is set before SelectUnivurse is
            // called.
            Btn("universe" + n, wheel, "universe" + n, () => spin.SetLevelName(level), () => spin.SelectUnivurse(angle));
        }

        GameObject splash = Picture("splash", canvas, "splash").gameObject;
        Add<destroysplash>(splash);
        Add<destroysplashtext>(Label("splashtext", canvas, "LOADING").gameObject);
    }
}
