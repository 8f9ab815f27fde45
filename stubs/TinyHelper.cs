// Small working replacement of TinyHelper: builds a status effect prefab from its arguments.
using UnityEngine;

namespace TinyHelper {
    public static class TinyEffectManager {
        public static StatusEffect MakeStatusEffectPrefab(string effectName, string familyName, string description, float lifespan, float refreshRate,
            StatusEffectFamily.StackBehaviors stackBehavior, string tagName, bool isMalusEffect, string tooltip, Sprite icon, string modGUID) {
            // Ignores the family, stack, tag, malus, tooltip, icon and GUID arguments.
            var statusEffect = new GameObject(effectName).AddComponent<StatusEffect>();
            statusEffect.StatusName = effectName;
            statusEffect.Description = description;
            statusEffect.StartLifespan = lifespan;
            statusEffect.RefreshRate = refreshRate;
            statusEffect.StatusEffectSignature = new GameObject("Signature").AddComponent<EffectSignature>();
            statusEffect.StatusEffectSignature.transform.SetParent(statusEffect.transform);
            return statusEffect;
        }
    }
}
