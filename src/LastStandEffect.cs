/*
 * Registers a plugin that builds a "Last Stand" status effect before SideLoader packs load, then
 * gives it an icon once they have loaded. The effect's single drain component first heals the
 * character by the health they are missing (times HealthRestored), then takes a multiple of that
 * amount back over the effect's lifespan, one slice per refresh. Awake wires both pack callbacks,
 * so the prefab exists before the icon is set.
 */
using BepInEx;
using LastStand;
using SideLoader;
using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace LastStand {
    [BepInPlugin(GUID, NAME, VERSION)]
    [BepInDependency("com.sinai.SideLoader", "3.7.5")]
    [BepInDependency("com.ehaugw.tinyhelper", "2.0.0")]


    public class LastStandEffect : BaseUnityPlugin {
        public static LastStandEffect Instance;
        public const string GUID = "com.modmaker.laststandeffect";
        public const string VERSION = "2.0.0";
        public const string NAME = "Last Stand Effect";

        //Status Effects
        public StatusEffect lastStandDamageInstance;

        //Trainer Reference
        public Trainer altarTrainer;

        internal void Awake() {
            Instance = this;

            SL.BeforePacksLoaded += BeforePacksLoaded;
            SL.OnPacksLoaded += OnPacksLoaded;

            new Harmony(GUID).PatchAll();
        }

        void BeforePacksLoaded() {
            lastStandDamageInstance = MakeLastStandDamagePrefab();
        }

        void OnPacksLoaded() {
            // The icon texture comes from the LastStandEffect pack, so it can only be set after
            // packs load, on the prefab built in BeforePacksLoaded.
            lastStandDamageInstance.OverrideIcon = SideLoader.CustomTextures.CreateSprite(SL.GetSLPack("LastStandEffect").Texture2D["lastStandEffectIcon"], CustomTextures.SpriteBorderTypes.NONE);
        }

        //MakeStatusEffect Methods
        public static StatusEffect MakeLastStandDamagePrefab() {

            // Status Effect
            StatusEffect lastStandDamage_Status = TinyHelper.TinyEffectManager.MakeStatusEffectPrefab("Last Stand", "Last Stand",
                "A lingering effect that drains your health over time.", LastStandDamage.LifeSpan, LastStandDamage.RefreshRate, StatusEffectFamily.StackBehaviors.RefreshTime, "Pain", true, null, null, GUID);

            EffectSignature effectSignature = lastStandDamage_Status.StatusEffectSignature;

            // Create Effects Parent
            GameObject effectsParent = LastStandManager.MakeFreshObject("Effects", true, true, effectSignature.transform);
            var LastStandDamageEffect = effectsParent.AddComponent<LastStandDamage>();
            LastStandDamageEffect.UseOnce = false;
            // Replacing the list makes this drain the signature's only effect.
            effectSignature.Effects = new List<Effect> { LastStandDamageEffect };
            return lastStandDamage_Status;
        }

        public class LastStandDamage : Effect
        {
            //Drain Variables
            public static float Percentage = 1.4f;
            public static float LifeSpan = 30f;
            public static float RefreshRate = 1f;
            public static float HealthRestored = 1.0f; // 100%
            private float missingHealth = -1f;

            public override void ActivateLocally(Character _affectedCharacter, object[] _infos)
            {
                //No damage when Invincible
                if (!_affectedCharacter.Invincible)
                {
                    // Invincible characters skip this call entirely, so neither the first heal nor
                    // any drain happens while invincible.
                    _affectedCharacter.Stats.AffectHealth(-GetDamagePerTick(_affectedCharacter));
                }
            }

            public float CacheMissingHealthAndHeal(Character _affectedCharacter)
            {
                // missingHealth starts at -1, so the heal and caching happen only on the first
                // non-invincible tick, and later ticks reuse the cached amount; at full health it
                // caches 0, so no drain follows.
                if( missingHealth < 0f)
                {
                    missingHealth = _affectedCharacter.ActiveMaxHealth - _affectedCharacter.Stats.CurrentHealth;
                    _affectedCharacter.Stats.AffectHealth(missingHealth * HealthRestored);
                }

                return missingHealth;
            }

            public float GetDamagePerTick(Character _affectedCharacter)
            {
                // Example with the defaults: max 500 and current 200 give 300 healed, then 300 ×
                // 1.4 / (30 / 1) = 14 per tick, or 420 over 30 ticks.
                return CacheMissingHealthAndHeal(_affectedCharacter) * Percentage / (LifeSpan / RefreshRate);
            }
        }
    }
}
