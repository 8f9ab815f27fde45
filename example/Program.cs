// The start: plays the hosts' part (the mod loader, SideLoader and the game) around the plug-in, no more.
using System;
using System.IO;
using LastStand;
using SideLoader;
using UnityEngine;

var plugin = new GameObject("LastStandEffect").AddComponent<LastStandEffect>();
SL.LoadPacks(Path.Combine(AppContext.BaseDirectory, "plugins"));
var status = plugin.lastStandDamageInstance;
Console.WriteLine($"{status.StatusName}: {status.Description} (icon: {status.OverrideIcon.texture.name})");

var character = new Character { ActiveMaxHealth = 100, Invincible = args.Length > 1 && args[1] == "invincible" };
character.Stats.CurrentHealth = float.Parse(args[0]);
for (var time = status.RefreshRate; time <= status.StartLifespan; time += status.RefreshRate) {
    foreach (var effect in status.StatusEffectSignature.Effects)
        effect.ActivateLocally(character, null);
    Console.WriteLine($"{time}s: {character.Stats.CurrentHealth:0.##} health");
}
