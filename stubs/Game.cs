// Plain stand-in for the game's own types (the game is not rebuilt): only the members the plug-in, the example and the tests call.
using System.Collections.Generic;
using UnityEngine;

public class Character {
    public bool Invincible;
    public float ActiveMaxHealth;
    public CharacterStats Stats = new CharacterStats();
}

public class CharacterStats {
    public float CurrentHealth;
    public void AffectHealth(float amount) => CurrentHealth += amount;
}

public abstract class Effect : MonoBehaviour {
    public bool UseOnce = true;
    public abstract void ActivateLocally(Character _affectedCharacter, object[] _infos);
}

public class EffectSignature : MonoBehaviour {
    public List<Effect> Effects;
}

public class StatusEffect : MonoBehaviour {
    public EffectSignature StatusEffectSignature;
    public Sprite OverrideIcon;
    public string StatusName, Description;
    public float StartLifespan, RefreshRate;
}

public class StatusEffectFamily {
    public enum StackBehaviors { RefreshTime }
}

public class Trainer : MonoBehaviour { }
