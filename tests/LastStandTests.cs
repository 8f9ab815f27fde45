/*
 * Unit tests drive the plug-in against the stubs. The first test builds the component with
 * AddComponent, loads the packs from the plugins folder beside the test binary, and then checks
 * the status effect and its icon. The other tests call the damage effect's ActivateLocally
 * directly on characters from Hurt, whose maximum health is always 100. The last test checks
 * LastStandManager.MakeFreshObject on its own.
 */
using System;
using System.IO;
using LastStand;
using SideLoader;
using UnityEngine;
using Xunit;

public class LastStandTests {
    static Character Hurt(float health, bool invincible = false) {
        var character = new Character { ActiveMaxHealth = 100, Invincible = invincible };
        character.Stats.CurrentHealth = health;
        return character;
    }

    [Fact]
    public void StartBuildsTheStatusEffectWithThePacksIcon() {
        var plugin = new GameObject("LastStandEffect").AddComponent<LastStandEffect>();
        SL.LoadPacks(Path.Combine(AppContext.BaseDirectory, "plugins"));

        // Assert.Single fails unless the signature holds exactly one effect, and that effect must
        // be a LastStandDamage whose UseOnce has been cleared from the stub's default of true.
        var effect = Assert.IsType<LastStandEffect.LastStandDamage>(Assert.Single(plugin.lastStandDamageInstance.StatusEffectSignature.Effects));
        Assert.False(effect.UseOnce);
        Assert.Same(SL.GetSLPack("LastStandEffect").Texture2D["lastStandEffectIcon"], plugin.lastStandDamageInstance.OverrideIcon.texture);
    }

    [Fact]
    public void FirstTickHealsTheMissingHealthThenDrainsItTimesPercentage() {
        var effect = LastStandEffect.MakeLastStandDamagePrefab().StatusEffectSignature.Effects[0];
        var character = Hurt(40);

        effect.ActivateLocally(character, null);
        // From 40 health, the first tick restores the missing 60 to reach 100, then takes 60 * 1.4
        // / 30 = 2.8, leaving 97.2. Equality is checked to 3 decimal places.
        Assert.Equal(100 - 60 * 1.4f / 30, character.Stats.CurrentHealth, 3);
        for (var tick = 1; tick < 30; tick++)
            effect.ActivateLocally(character, null);
        // After 30 ticks in total, the drain adds up to 30 * 2.8 = 84, so 16 health remains.
        Assert.Equal(100 - 84f, character.Stats.CurrentHealth, 3);
    }

    [Fact]
    public void NeitherHealsNorDrainsWhenInvincibleOrUnhurt() {
        var invincible = Hurt(40, invincible: true);
        var unhurt = Hurt(100);
        foreach (var character in new[] { invincible, unhurt })
            LastStandEffect.MakeLastStandDamagePrefab().StatusEffectSignature.Effects[0].ActivateLocally(character, null);

        // The invincible character stays at 40 even though it is hurt, and the unhurt one stays at
        // 100 because it has no missing health to work from.
        Assert.Equal(40f, invincible.Stats.CurrentHealth);
        Assert.Equal(100f, unhurt.Stats.CurrentHealth);
    }

    [Fact]
    public void MakeFreshObjectNamesActivatesParentsAndKeepsItsRoot() {
        var root = new GameObject("Root");
        var fresh = LastStandManager.MakeFreshObject("Fresh", false, true, root.transform);

        Assert.Equal("Fresh", fresh.name);
        Assert.False(fresh.activeSelf);
        Assert.Same(root.transform, fresh.transform.parent);
        Assert.True(fresh.keptAcrossLoads);
        // MakeFreshObject flags the root passed in as kept across loads, as well as the new
        // object.
        Assert.True(root.keptAcrossLoads);
    }
}
