/*
 * Starts the main stage through Session and checks its settings, button sounds, theme music, scene
 * links, splash and universe wheel against the labels, sprites, saved values, sounds and scenes
 * the stubs record. Saved music and fx values use 1 for off and 0 for on. Restart starts the game
 * again on the same saved file, which is how the tests check that choices persist.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;

public class MainStageTests
{
    /// <summary>
    /// Reads the stub AudioSource flag, which stays true from Play until Stop, so this shows
    /// whether the theme was started and not stopped.
    /// </summary>
    static bool ThemePlaying() => Get<AudioSource>("MUSIC").isPlaying;

    [Fact]
    public void SettingsLoadAtStartWithNothingSaved()
    {
        var s = new Session();
        // With no language saved, the label has nothing after the colon.
        Assert.Equal("LANGUAGE : ", Text("languageText"));
        Assert.Equal("MUSIC IS ON", Text("musicText"));
        Assert.Equal("FX IS ON", Text("fxText"));
        Assert.True(ThemePlaying());
        Assert.Contains("theme", Engine.TakeSounds());
    }

    [Fact]
    public void SettingsLoadAtStartFromWhatWasSaved()
    {
        var s = new Session(_ =>
        {
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("fx", 1);
            PlayerPrefs.SetString("Language", "FRENCH");
        });
        Assert.Equal("LANGUAGE : FRENCH", Text("languageText"));
        Assert.Equal("MUSIC IS OFF", Text("musicText"));
        Assert.Equal("FX IS OFF", Text("fxText"));
        Assert.Equal("STATISTIQUES", Text("statsText"));
        Assert.Equal("TUBE DE DIEU", Text("godtubeText"));
        Assert.Equal("FRENCH_on", Sprite("FRENCH"));
        Assert.Equal(new[] { "UK_off", "SPAIN_off", "ITALIAN_off" }, new[] { Sprite("UK"), Sprite("SPAIN"), Sprite("ITALIAN") });
        Assert.Equal("fx_off", Sprite("fx"));
        Assert.False(ThemePlaying());
    }

    [Fact]
    public void FxToggleFlipsLabelSpriteAndSavedValue()
    {
        var s = new Session();
        Engine.TakeSounds();
        s.Run("click fx");
        // Turning effects off saves 1 and its own click is silent; turning them back on saves 0
        // and that click sounds once.
        Assert.Equal(("FX IS OFF", "fx_off", 1), (Text("fxText"), Sprite("fx"), PlayerPrefs.GetInt("fx")));
        Assert.Empty(Engine.TakeSounds());
        s.Run("click fx");
        Assert.Equal(("FX IS ON", "fx_on", 0), (Text("fxText"), Sprite("fx"), PlayerPrefs.GetInt("fx")));
        Assert.Equal(new[] { "click" }, Engine.TakeSounds());
    }

    [Fact]
    public void MusicToggleIsSavedInvertedAndDecidesTheNextStart()
    {
        var s = new Session();
        s.Run("click music");
        Assert.Equal(("MUSIC IS OFF", 1), (Text("musicText"), PlayerPrefs.GetInt("music")));
        // The 1 saved by the click keeps the theme from starting on the next start.
        s.Restart();
        Assert.False(ThemePlaying());
        s.Run("click music");
        Assert.Equal(("MUSIC IS ON", 0), (Text("musicText"), PlayerPrefs.GetInt("music")));
        s.Restart();
        Assert.True(ThemePlaying());
    }

    [Fact]
    public void LanguageChoiceUpdatesButtonsAndLabelsAndIsSaved()
    {
        var s = new Session();
        s.Run("click SPAIN");
        Assert.Equal(new[] { "UK_off", "SPAIN_on", "FRENCH_off", "ITALIAN_off" }, new[] { Sprite("UK"), Sprite("SPAIN"), Sprite("FRENCH"), Sprite("ITALIAN") });
        Assert.Equal(("ESTADÍSTICAS", "TUBO DE DIOS", "LANGUAGE : SPAIN"), (Text("statsText"), Text("godtubeText"), Text("languageText")));
        s.Run("click ITALIAN");
        Assert.Equal(("SPAIN_off", "ITALIAN_on", "STATISTICHE"), (Sprite("SPAIN"), Sprite("ITALIAN"), Text("statsText")));
        s.Restart();
        Assert.Equal(("LANGUAGE : ITALIAN", "DIO TUBO"), (Text("languageText"), Text("godtubeText")));
    }

    [Fact]
    public void ButtonClicksSoundOnlyWithEffectsOn()
    {
        var s = new Session();
        Engine.TakeSounds();
        // Each of the three buttons sounds one click; sounds other than clicks are filtered out.
        s.Run("click UK", "click stats", "click back");
        Assert.Equal(new[] { "click", "click", "click" }, Engine.TakeSounds().Where(c => c == "click"));
        // The click that turns effects off is silent as well, as FxToggle shows, so no click at
        // all is expected.
        s.Run("click fx", "click UK", "click stats", "click back");
        Assert.DoesNotContain("click", Engine.TakeSounds());
    }

    [Fact]
    public void ThemeMusicCarriesAcrossScenesUntilGodTube()
    {
        var s = new Session();
        s.Run("click stats", "wait 0.5", "click back");
        // After a round trip through the stats scene there is still exactly one MUSIC object, not
        // a second copy.
        Assert.Equal(1, Count("MUSIC"));
        Assert.True(ThemePlaying());
        s.Run("click godtube", "wait 0.2");
        Assert.Equal(0, Count("MUSIC"));
        Engine.TakeSounds();
        s.Run("click back", "wait 0.1");
        Assert.True(ThemePlaying());
        Assert.Contains("theme", Engine.TakeSounds());
    }

    [Fact]
    public void LinksLoadTheirScenesBackReturnsAndExitQuitsKeepingSettings()
    {
        var s = new Session();
        foreach (string scene in new[] { "stats", "godtube", "zenoh", "universes" })
        {
            s.Run("click " + scene);
            Assert.Equal(scene, Engine.ActiveScene);
            s.Run("click back");
            Assert.Equal("main_stage", Engine.ActiveScene);
        }
        // In the stub, exit only raises Engine.QuitRequested, so Restart can still check that the
        // fx choice was saved.
        s.Run("click fx", "click exit");
        Assert.True(Engine.QuitRequested);
        s.Restart();
        Assert.Equal("FX IS OFF", Text("fxText"));
    }

    [Fact]
    public void SplashShowsAtStartAndIsGoneAfterAboutFourSeconds()
    {
        var s = new Session();
        // At 2.5 s the splash and its text are still up; by 4.5 s both are gone.
        s.Run("wait 2.5");
        Assert.Equal((1, 1), (Count("splash"), Count("splashtext")));
        s.Run("wait 2");
        Assert.Equal((0, 0), (Count("splash"), Count("splashtext")));
    }

    [Fact]
    public void WheelReadsItsDatabaseAndTurnsToTheUniverseThenLoadsIt()
    {
        var s = new Session();
        // Session sets waitForDB to true before each start, so false here shows that the start
        // read the database.
        Assert.False(marblelights.waitForDB);
        s.Run("click universe7", "wait 1");
        // After 1 s the arrow has turned past 195.5 degrees, yet the universe scene loads only
        // about three seconds later.
        float turned = Find("arrow").transform.rotation.eulerAngles.z;
        Assert.InRange(turned, 195.5f, 359f);
        Assert.Equal("main_stage", Engine.ActiveScene);
        s.Run("wait 3");
        Assert.Equal("universe7", Engine.ActiveScene);
    }

    [Fact]
    public void WheelKeepsWaitingWhenItsDatabaseCannotBeReached()
    {
        // Deletes the copied database file from Session.Data before the host starts, so the
        // wheel's read cannot find it.
        var s = new Session(x => System.IO.File.Delete(System.IO.Path.Combine(x.Data, "YOUR-FIREBASE-PROJECT.firebaseio.com.json")));
        s.Run("wait 0.5");
        Assert.True(marblelights.waitForDB);
    }

    [Fact]
    public void WheelShowsANoticeForUniversesOutOfTheTournament()
    {
        var s = new Session();
        s.Run("click universe5", "wait 3.5");
        // After 3.5 s the arrow rests on 135 degrees, within 0.2, and the notice explains why
        // nothing loads.
        Assert.Equal(135f, Find("arrow").transform.rotation.eulerAngles.z, 0.2f);
        Assert.Equal("This universe is not paticipating in the tournament.", Text("noticetext"));
        s.Run("wait 3");
        Assert.Equal(0, Count("notice(Clone)"));
        Assert.Equal("main_stage", Engine.ActiveScene);
    }

    [Fact]
    public void WheelClickWhileTurningOnlyClicks()
    {
        var s = new Session();
        Engine.TakeSounds();
        // The second click, made while the wheel is turning, still clicks but does not change the
        // target: after 4 s universe 7 loads.
        s.Run("click universe7", "click universe3");
        Assert.Equal(2, Engine.TakeSounds().Count(c => c == "click"));
        s.Run("wait 4");
        Assert.Equal("universe7", Engine.ActiveScene);
    }
}
