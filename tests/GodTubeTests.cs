/*
 * Drives the GodTube scene through Session's text commands and checks its clip list, channel page,
 * video player, queue and dismissal by reading the objects the scene builds. Open saves the
 * language as UK before the host starts, loads the scene and lets it run 0.1 s. Player and Video
 * look the player up by name on each use, so they see whichever player object exists at that
 * moment. Clip timing rests on the stub VideoPlayer, which ends a playing clip after 10 s of game
 * time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static Session;

public class GodTubeTests
{
    static Session Open()
    {
        var s = new Session(_ => PlayerPrefs.SetString("Language", "UK"));
        s.Run("load godtube", "wait 0.1");
        return s;
    }

    /// <summary>The first object named name under root, depth first.</summary>
    static GameObject Under(GameObject root, string name) =>
        root.name == name ? root : root.transform.Cast<Transform>().Select(t => Under(t.gameObject, name)).FirstOrDefault(g => g != null);

    static string TextUnder(GameObject root, string name) => Under(root, name).GetComponent<Text>().text;

    static GameObject Player => Find("videoPlaner 1(Clone)");

    static VideoPlayer Video => Player.GetComponent<VideoPlayer>();

    /// <summary>
    /// Counts matching lines in all output since the session began, so each result is a running
    /// total.
    /// </summary>
    static int Ads(Session s) => s.Output.ToString().Split('\n').Count(l => l.StartsWith("[ads] interstitial shown"));

    [Fact]
    public void HomeListShowsEveryClipByViews()
    {
        Open();
        GameObject[] rows = Find("list").transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
        Assert.Equal(28, rows.Length);
        Assert.Equal(("Frieza Resurrected", "Our Lord Frieza brought back to life", "Sorbet, Friezas resurrector - 68,702 views - 4 days ago", "4:49"),
            (TextUnder(rows[0], "vidtitle"), TextUnder(rows[0], "viddescript"), TextUnder(rows[0], "uploadtime"), TextUnder(rows[0], "vidlength")));
        Assert.Equal(("resurectedfrieza", "sorbetchannelSprite"),
            (Under(rows[0], "thumbnail").GetComponent<Image>().sprite.name, Under(rows[0], "channelimage").GetComponent<Image>().sprite.name));
        // Splits each upload line on " - ": "Sorbet, Friezas resurrector - 68,702 views - 4 days
        // ago" gives "68,702 views" as the middle field, and the comma in the channel name is no
        // separator.
        string[] views = rows.Select(r => TextUnder(r, "uploadtime").Split(" - ")[1]).ToArray();
        // Each of the 27 neighbouring pairs among the 28 rows must have its first views text
        // compare at least as large as the second.
        Assert.All(Enumerable.Range(0, 27), i => Assert.True(views[i].CompareTo(views[i + 1]) >= 0));
    }

    [Fact]
    public void ChannelPictureOpensOneChannelPageThatBackCloses()
    {
        var s = Open();
        s.Run("click channelimage 1");
        GameObject page = Find("channel(Clone)");
        Assert.Equal(("Sorbet, Friezas resurrector", "Sorbet, Friezas resurrector", "We will bring our lord back to command our army", "15,700 subscribers"),
            (TextUnder(page, "channelheadertext"), TextUnder(page, "channeltitle"), TextUnder(Under(page, "channelheader"), "viddescript"), TextUnder(page, "subscribers")));
        Assert.Equal(("sorbetbannerSprite", "sorbetchannelSprite"),
            (Under(page, "bannerimage").GetComponent<Image>().sprite.name, Under(Under(page, "bannerimage"), "channelimage").GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { "Our Lords evil scheme", "Our Lords Evil ways", "Our Lords Golden Form", "Frieza Resurrected" },
            Under(page, "channelcontent").transform.Cast<Transform>().Select(t => TextUnder(t.gameObject, "vidtitle")));
        // Another channel picture click while the page is open must not stack a second page.
        s.Run("click channelimage 2");
        Assert.Equal(1, Count("channel(Clone)"));
        s.Run("click backButton");
        Assert.Equal(0, Count("channel(Clone)"));
    }

    [Fact]
    public void PlayerPlaysPausesDocksFadesRewindsAndShowsAnAdOnTheSecondPlay()
    {
        var s = Open();
        s.Run("click listItem(Clone) 2", "wait 0.1");
        Assert.Equal(("The Speed! The Speed!", "https://media.example/superspeedjaco.mp4", true), (TextUnder(Player, "vidtitle"), Video.url, Video.isPlaying));
        // After 0.1 + 6.2 = 6.3 s with no input the controls have almost faded out; clicking
        // controls brings them back within 1.1 s.
        s.Run("wait 6.2");
        CanvasGroup controls = Get<CanvasGroup>("controlsgroup");
        Assert.True(controls.alpha < 0.05f);
        s.Run("click controls", "wait 1.1");
        Assert.True(controls.alpha > 0.95f);
        // The play button's sprite shows what the next click does: play while paused, pause while
        // playing.
        s.Run("click play");
        Assert.Equal((false, "play"), (Video.isPlaying, Sprite("play")));
        s.Run("click play");
        Assert.Equal((true, "pause"), (Video.isPlaying, Sprite("play")));
        // The first fullscreen click docks the player at scale 1 and (534, -804); the second
        // restores scale 4 at y 0.
        s.Run("click fullscreen");
        Assert.Equal((1f, 534f, -804f, "fullscreen"), (Player.transform.localScale.x, Player.transform.localPosition.x, Player.transform.localPosition.y, Sprite("fullscreen")));
        s.Run("click fullscreen");
        Assert.Equal((4f, 0f, "xtfullscreen"), (Player.transform.localScale.x, Player.transform.localPosition.y, Sprite("fullscreen")));
        Assert.Equal(0, Ads(s));
        // The clip has played 0.1 + 6.2 + 1.1 + 2 = 9.4 s, with the pause taking no time, so
        // rewind restarts it before its 10 s end, and this second play brings the first ad.
        s.Run("wait 2", "click rewind", "wait 0.1");
        Assert.Equal(1, Ads(s));
        Assert.Equal(("https://media.example/superspeedjaco.mp4", true), (Video.url, Video.isPlaying));
        // Rewind restarted the clip, so 0.1 + 9.8 = 9.9 s later it is still short of its 10 s end.
        s.Run("wait 9.8");
        Assert.True(Video.isPlaying);
        s.Run("click rewind", "click rewind");
        Assert.Equal(1, Ads(s));
    }

    [Fact]
    public void QueuedClipsPlayInTurnAndForwardSkipsToTheNext()
    {
        var s = Open();
        // With a clip playing, picking another item opens a play dialog that addtoqueue closes
        // within 0.5 s; items 3, 4 and 5 end up queued behind item 2.
        s.Run("click listItem(Clone) 2", "click listItem(Clone) 3", "click addtoqueue", "wait 0.5");
        Assert.Equal(0, Count("playdialog(Clone)"));
        s.Run("click listItem(Clone) 4", "click addtoqueue", "wait 0.5", "click listItem(Clone) 5", "click addtoqueue", "wait 0.5");
        s.Run("click forward", "wait 0.1");
        Assert.Equal(("What to do", "https://media.example/thegodsplot.mp4", true), (TextUnder(Player, "vidtitle"), Video.url, Video.isPlaying));
        // Rewind restarts the clip that plays now, not the player's first one.
        s.Run("click rewind", "wait 0.1");
        Assert.Equal(("https://media.example/thegodsplot.mp4", true), (Video.url, Video.isPlaying));
        // At 0.1 + 10 = 10.1 s after the rewind the clip passes its 10 s end, and the player moves
        // to the next queued clip without a click.
        s.Run("wait 10");
        Assert.Equal(("God Ki in ToP", "https://media.example/godgoku.mp4"), (TextUnder(Player, "vidtitle"), Video.url));
        s.Run("click forward", "wait 0.1");
        Assert.Equal("Creating the tournament stage", TextUnder(Player, "vidtitle"));
        s.Run("click forward", "wait 0.1");
        Assert.Equal("Creating the tournament stage", TextUnder(Player, "vidtitle"));
        s.Run("wait 10");
        Assert.Equal(("replay", false), (Sprite("play"), Video.isPlaying));
        s.Run("click listItem(Clone) 1", "click playnow", "wait 0.1");
        Assert.Equal(("Frieza Resurrected", "https://media.example/friezaressurected.mp4", true), (TextUnder(Player, "vidtitle"), Video.url, Video.isPlaying));
    }

    [Fact]
    public void DockedPlayerIsDismissedByKeyOrSwipeWithItsQueue()
    {
        var s = Open();
        // Key A leaves a full-size player in place; after docking with fullscreen, the same key
        // dismisses it within 1.2 s.
        s.Run("click listItem(Clone) 2", "key A", "wait 1.2");
        Assert.Equal(1, Count("videoPlaner 1(Clone)"));
        s.Run("click listItem(Clone) 3", "click addtoqueue", "wait 0.5", "click fullscreen", "key A", "wait 1.2");
        Assert.Equal(0, Count("videoPlaner 1(Clone)"));
        // With no player, an item plays at once with no dialog, and the item 3 clip queued earlier
        // went with the dismissed player: after 10 s the player shows replay instead of moving on.
        s.Run("click listItem(Clone) 4", "wait 0.1");
        Assert.Equal((0, "God Ki in ToP"), (Count("playdialog(Clone)"), TextUnder(Player, "vidtitle")));
        s.Run("wait 10");
        Assert.Equal("replay", Sprite("play"));
        s.Run("click fullscreen", "swipe left", "wait 1.2");
        Assert.Equal(0, Count("videoPlaner 1(Clone)"));
        s.Run("click listItem(Clone) 5", "click fullscreen", "swipe right", "wait 1.2");
        Assert.Equal(0, Count("videoPlaner 1(Clone)"));
    }
}
