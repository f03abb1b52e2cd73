// The scene files' part: one builder per scene makes its objects, prefabs and inspector fields and
// wires its buttons as the inspector would. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public static void Register()
    {
        Engine.RegisterScene("main_stage", MainStage);
        Engine.RegisterScene("stats", Stats);
        Engine.RegisterScene("universes", Universes);
        Engine.RegisterScene("zenoh", Zenoh);
        Engine.RegisterScene("godtube", GodTube);
        foreach (int u in Tournament) Engine.RegisterScene("universe" + u, () => Universe(u));
    }

    /// <summary>A blank sprite; the same name gives the same sprite.</summary>
    static Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite(name);
        return s;
    }

    static AudioClip Sound(string name)
    {
        if (!clips.TryGetValue(name, out AudioClip c)) clips[name] = c = new AudioClip(name);
        return c;
    }

    /// <summary>A UI object under parent, with a tag when one is given.</summary>
    static GameObject Obj(string name, GameObject parent, string tag = null)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Text Label(string name, GameObject parent, string text = "", string tag = null) =>
        Add<Text>(Obj(name, parent, tag), t => t.text = text);

    static Image Picture(string name, GameObject parent, string sprite = null, string tag = null) =>
        Add<Image>(Obj(name, parent, tag), i => i.sprite = sprite == null ? null : Art(sprite));

    /// <summary>A button with an Image and an AudioSource, its onClick wired to the given calls in order.</summary>
    static Button Btn(string name, GameObject parent, string sprite, params UnityAction[] calls)
    {
        Image image = Picture(name, parent, sprite);
        Add<AudioSource>(image.gameObject);
        Button b = Add<Button>(image.gameObject);
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        return b;
    }

    /// <summary>A back button (backbutton.backButton) to main_stage.</summary>
    static void Back(GameObject canvas)
    {
        Button b = Btn("back", canvas, "back");
        backbutton back = Add<backbutton>(b.gameObject, c => c.click = Sound("click"));
        b.onClick.AddListener(back.backButton);
    }

    static GameObject Canvas()
    {
        GameObject canvas = Obj("canvas", null);
        ((RectTransform)canvas.transform).rect = new Rect(0, 0, 1080, 1920);
        return canvas;
    }
}
