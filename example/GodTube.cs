/*
 * Builds the video browser scene: a canvas holding the list area and a 1080 by 150 nav bar, plus
 * four parentless prefabs (a list row, a player, a channel page and a play dialog). Most children
 * get tags named after their roles, such as vidtitle or channelimage. The godTube component
 * receives the four prefabs, the list, the canvas and the nav bar, and its Sprite fields are
 * filled by name. A swipe component and a back button to main_stage finish the scene.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The video browser: the home list, the player, the channel page and the play dialog.</summary>
    static void GodTube()
    {
        GameObject canvas = Canvas();
        GameObject list = Obj("list", canvas);
        GameObject navBar = Obj("navbar", canvas);
        ((RectTransform)navBar.transform).rect = new Rect(0, 0, 1080, 150);

        // The row is an Image with the "row" sprite and no parent, so it stays outside the canvas;
        // the labels and buttons below are added to what Engine.Prefab returns.
        GameObject row = Engine.Prefab(Picture("listItem", null, "row").gameObject);
        Add<Button>(row);
        Label("vidtitle", row, "", "vidtitle");
        Label("viddescript", row, "", "viddescript");
        Label("uploadtime", row, "", "uploadtime");
        // The length label is a child of the thumbnail, not of the row.
        Label("vidlength", Picture("thumbnail", row, null, "thumbnail").gameObject, "", "vidlength");
        Add<Button>(Picture("channelimage", row, null, "channelimage").gameObject);

        GameObject player = Engine.Prefab(new GameObject("videoPlaner 1"));
        player.transform.localScale = new Vector3(4, 4, 4);
        Add<MeshRenderer>(player);
        GameObject controls = Obj("controlsgroup", player);
        Add<CanvasGroup>(controls);
        // The play button starts with the "pause" sprite but carries the "play" tag.
        Btn("play", controls, "pause").tag = "play";
        Btn("fullscreen", controls, "xtfullscreen").tag = "fullscreen";
        Btn("forward", controls, "forward").tag = "forward";
        Btn("rewind", controls, "rewind").tag = "rewind";
        Label("vidtitle", controls, "", "vidtitle");
        Add<Button>(Obj("controls", controls, "controls"));

        GameObject channel = Engine.Prefab(Obj("channel", null));
        Obj("channelcontent", channel, "channelcontent");
        GameObject header = Obj("header", channel);
        GameObject appBar = Obj("appbar", header, "appbar");
        Btn("backButton", appBar, "back").tag = "backButton";
        Label("channelheadertext", appBar, "", "channelheadertext");
        // The nesting is header > channelheader > bannerimage > channelimage, and the title,
        // description and subscriber labels sit under the channel image.
        GameObject banner = Picture("bannerimage", Obj("channelheader", header, "channelheader"), null, "bannerimage").gameObject;
        GameObject picture = Picture("channelimage", banner, null, "channelimage").gameObject;
        Label("channeltitle", picture, "", "channeltitle");
        Label("viddescript", picture, "", "viddescript");
        Label("subscribers", picture, "", "subscribers");

        GameObject dialog = Engine.Prefab(Picture("playdialog", null, "dialog").gameObject);
        Add<Button>(dialog);
        GameObject buttons = Obj("buttons", dialog);
        // This button shares the "play" tag with the player's play button, but the two live in
        // separate prefabs.
        Btn("playnow", buttons, "playnow").tag = "play";
        Btn("addtoqueue", buttons, "addtoqueue").tag = "addtoqueue";

        Add<godTube>(Obj("godTube", canvas), c =>
        {
            // Every public Sprite field gets the sprite named after the field, so a field called X
            // gets Art(X), and equal names share one sprite; the GameObject fields are set by hand
            // below.
            foreach (FieldInfo f in typeof(godTube).GetFields())
            {
                if (f.FieldType == typeof(Sprite)) f.SetValue(c, Art(f.Name));
            }
            c.listItem = row;
            c.videoPlayer = player;
            c.channelView = channel;
            c.playDialog = dialog;
            c.GridWithContent = list;
            c.canvas = canvas;
            c.navBar = navBar;
        });
        Add<swipe_script>(Obj("swipe", canvas));
        Back(canvas);
    }
}
