/*
 * Tests for the universe map and the zenoh screen. The map paints each tile from a per-universe
 * erased flag. The zenoh screen flashes a newly erased universe's badge, plays "destroy", spawns
 * an effect and records u9Erased in PlayerPrefs, so reloads and restarts don't repeat it. A ZenOh
 * object spawns on one click, falls on a later click and is removed. Engine.TakeSounds is called
 * to discard sounds before a step and then to check that step's sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;

public class ZenohTests
{
    [Fact]
    public void MapPaintsEachTileFromItsUniverseFlagAndFollowsEdits()
    {
        var s = new Session();
        s.Run("load universes", "wait 0.1");
        Assert.Equal("u9erased", Sprite("tile9"));
        // Every other tile of the twelve shows its alive sprite.
        Assert.All(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 12 }, n => Assert.Equal("u" + n + "alive", Sprite("tile" + n)));
        s.Edit("app-database.example", root => root["universes"]["universe1"]["universe1erased"] = "1");
        s.Run("wait 0.1");
        // Key universe1 paints the fourth tile, as universeDestroyed maps it.
        Assert.Equal(("u4erased", "u1alive"), (Sprite("tile4"), Sprite("tile1")));
    }

    [Fact]
    public void ErasedUniverseFlashesOnceThenStaysDestroyed()
    {
        var s = new Session();
        Engine.TakeSounds();
        s.Run("load zenoh", "wait 0.7");
        // The default of 1 is overridden: the stored flag becomes 0 once the flash runs.
        Assert.Equal(0, PlayerPrefs.GetInt("u9Erased", 1));
        Assert.Equal(1, Count("effect(Clone)"));
        Assert.Contains("destroy", Engine.TakeSounds());
        Assert.Equal("u9badge", Sprite("badge9"));
        // The badge swaps at roughly 0.4 s steps, then settles destroyed; universe10 is untouched.
        s.Run("wait 0.4");
        Assert.Equal("u9destroyed", Sprite("badge9"));
        s.Run("wait 0.4");
        Assert.Equal("u9badge", Sprite("badge9"));
        s.Run("wait 4.2");
        Assert.Equal("u9destroyed", Sprite("badge9"));
        Assert.Equal("u10badge", Sprite("badge10"));
        // An edit while the screen is open doesn't flash universe9 again.
        s.Edit("game-database.example", root => root["universes"]["universe3"]["fighter1"]["erased"] = "1");
        s.Run("wait 0.7");
        Assert.Equal(("u9destroyed", 0), (Sprite("badge9"), Count("effect(Clone)")));
        Assert.DoesNotContain("destroy", Engine.TakeSounds());
        // A reload finds universe9 recorded and shows it destroyed without effect or sound.
        s.Run("load zenoh", "wait 0.1");
        Assert.Equal("u9destroyed", Sprite("badge9"));
        Assert.Equal(0, Count("effect(Clone)"));
        Assert.DoesNotContain("destroy", Engine.TakeSounds());
        // A second erasure on a later start: universe9 is destroyed at once and universe2 flashes alone.
        s.Edit("game-database.example", root =>
        {
            foreach (var fighter in root["universes"]["universe2"].AsObject()) fighter.Value["erased"] = "1";
        });
        // After a restart, only the newly erased universe2 flashes, with one effect and one
        // "destroy".
        s.Restart();
        s.Run("load zenoh", "wait 0.1");
        Assert.Equal(("u9destroyed", 1), (Sprite("badge9"), Count("effect(Clone)")));
        Assert.Equal(new[] { "destroy" }, Engine.TakeSounds().Where(c => c == "destroy"));
    }

    [Fact]
    public void ZenOhAppearsFallsAndIsRemovedAtTheKillPoint()
    {
        var s = new Session();
        s.Run("load zenoh", "click zenoh");
        Transform zenOh = Find("ZenOh(Clone)").transform;
        // It spawns at y 600 with scale 0.8.
        Assert.Equal((600f, 0.8f), (zenOh.position.y, zenOh.localScale.x));
        Engine.TakeSounds();
        s.Run("wait 1.4");
        // It doesn't fall at 1.4 s; a click at 1.7 s starts the fall.
        Assert.Equal(600f, zenOh.position.y);
        s.Run("wait 0.3", "click zenoh");
        Assert.True(zenOh.position.y < 600f);
        Assert.Equal(1, Count("ZenOh(Clone)"));
        s.Run("wait 3");
        Assert.Equal(0, Count("ZenOh(Clone)"));
        // The static ready flag is cleared once ZenOh is removed, so the next spawn starts fresh.
        Assert.False(ZenOhFalling.fallReady);
        // The fall's sounds start once, not every frame.
        Assert.Equal(1, Engine.TakeSounds().Count(c => c == "backing"));
        s.Run("click create");
        // The prefab keeps its own scale.
        Assert.Equal((600f, 1f), (Find("ZenOh(Clone)").transform.position.y, Find("ZenOh(Clone)").transform.localScale.x));
        Assert.Equal(1, Count("ZenOh(Clone)"));
    }

    [Fact]
    public void EffectStartsItsParticlesAfterSpeedAndGoesAfterTwiceSpeedPlusThree()
    {
        var s = new Session();
        // Particles start between 0.9 and 1.1 s and the effect goes between 4.9 and 5.1 s, which
        // fits a speed near 1: 2×1+3 = 5.
        s.Run("load zenoh", "wait 0.9");
        ParticleSystem particles = Find("effect(Clone)").GetComponentInChildren<ParticleSystem>();
        Assert.False(particles.isPlaying);
        s.Run("wait 0.2");
        Assert.True(particles.isPlaying);
        Assert.True(particles.emission.enabled);
        s.Run("wait 3.8");
        Assert.Equal(1, Count("effect(Clone)"));
        s.Run("wait 0.2");
        Assert.Equal(0, Count("effect(Clone)"));
    }
}
