/*
 * Builds two scenes. Universes makes twelve map tiles and gives universeDestroyed an alive and an
 * erased sprite for each universe. Zenoh lays out twelve badges in a fixed order and makes a
 * destruction-effect prefab. Its DestroyUniverse gets the badge container, the effect and a normal
 * and destroyed sprite per tournament universe. A falling Zen Oh prefab, a spawn point and a
 * collider-backed kill point go to the buttons that make Zen Oh appear or create it.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The map of erased universes: twelve tiles, tile N showing universe N's sprites.</summary>
    static void Universes()
    {
        GameObject canvas = Canvas();
        GameObject map = Obj("map", canvas);
        // Every tile starts with its alive sprite.
        for (int n = 1; n <= 12; n++) Picture("tile" + n, map, "u" + n + "alive");
        Add<universeDestroyed>(map, c =>
        {
            for (int n = 1; n <= 12; n++)
            {
                // universeDestroyed must have public fields universe1Alive to universe12Erased, or
                // SetValue throws on a null FieldInfo.
                typeof(universeDestroyed).GetField("universe" + n + "Alive").SetValue(c, Art("u" + n + "alive"));
                typeof(universeDestroyed).GetField("universe" + n + "Erased").SetValue(c, Art("u" + n + "erased"));
            }
        });
        Back(canvas);
    }

    /// <summary>
    /// The Zen Oh screen: the universe badges (in the sibling order that DestroyUniverse indexes), the
    /// destruction effect, and Zen Oh falling from the spawn point to the kill point.
    /// </summary>
    static void Zenoh()
    {
        GameObject canvas = Canvas();

        GameObject effect = Engine.Prefab(new GameObject("effect"));
        Add<destructionDone>(effect, c => c.speed = 1f);
        Add<ParticleSystem>(Obj("particles", effect));

        GameObject badges = Obj("badges", canvas);
        // Sibling index follows this array, so universe 7 is the first badge and universe 1 the
        // fourth.
        int[] shown = { 7, 10, 4, 1, 11, 5, 6, 3, 9, 8, 2, 12 };
        // Tournament universes get their own badge, for example "u7badge"; universes 1, 5, 8 and
        // 12 get the plain "badge" sprite.
        foreach (int u in shown) Picture("badge" + u, badges, System.Array.IndexOf(Tournament, u) >= 0 ? "u" + u + "badge" : "badge");
        GameObject zenohScreen = Obj("DestroyUniverse", canvas);
        AudioSource source = Add<AudioSource>(zenohScreen);
        Add<DestroyUniverse>(zenohScreen, c =>
        {
            c.audioSource = source;
            c.destroy = Sound("destroy");
            c.universes = badges;
            c.zenOh = effect;
            foreach (int u in Tournament)
            {
                typeof(DestroyUniverse).GetField("u" + u + "Badge").SetValue(c, Art("u" + u + "badge"));
                typeof(DestroyUniverse).GetField("u" + u + "BadgeDestroyed").SetValue(c, Art("u" + u + "destroyed"));
            }
        });

        GameObject falling = Engine.Prefab(new GameObject("ZenOh"));
        Add<AudioSource>(falling);
        Add<Collider>(falling, c => c.size = new Vector3(100, 100, 100));
        Add<ZenOhFalling>(falling, c =>
        {
            c.speed = 400f;
            c.zenAppears = Sound("zenappears");
            c.backingTrack = Sound("backing");
        });
        // Both points have no parent and are found by tag. They sit 1200 units apart on the y
        // axis, and the kill point's collider is 1080 wide, the canvas width.
        GameObject spawn = new GameObject("spawnPoint");
        spawn.tag = "spawnPoint";
        spawn.transform.position = new Vector3(0, 600, 0);
        GameObject kill = new GameObject("killPoint");
        kill.tag = "killPoint";
        kill.transform.position = new Vector3(0, -600, 0);
        Add<Collider>(kill, c => c.size = new Vector3(1080, 100, 100));

        Button zenoh = Btn("zenoh", canvas, "zenoh");
        // fallingButton and destructionAnimation below both hold the same Zen Oh prefab.
        fallingButton fall = Add<fallingButton>(zenoh.gameObject, c =>
        {
            c.zenOh = falling;
            c.click = Sound("click");
            c.zenAppears = Sound("zenappears");
            c.zentalk = Sound("zentalk");
        });
        zenoh.onClick.AddListener(fall.appear);
        Button create = Btn("create", canvas, "create");
        destructionAnimation animation = Add<destructionAnimation>(create.gameObject, c => c.zenOh = falling);
        create.onClick.AddListener(animation.createZenOh);
        Back(canvas);
    }
}
