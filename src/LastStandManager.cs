/*
 * Creates a named GameObject with the requested active state, optionally under a parent, and can
 * mark it to persist across scene loads.
 */
using BepInEx;
using HarmonyLib;
using System;
using UnityEngine;

namespace LastStand
{
    public class LastStandManager
    {
        public static GameObject MakeFreshObject(string newGameObjectName, bool setActive, bool dontDestroyOnLoad, Transform parent = null)
        {
            GameObject newObj = new GameObject(newGameObjectName);
            newObj.SetActive(setActive);

            if (parent != null)
                newObj.transform.SetParent(parent);

            if (dontDestroyOnLoad)
            {
                var root = newObj.transform;
                // Walks up from the new object through each ancestor, so its whole parent chain
                // persists with it.
                while (root != null)
                {
                    UnityEngine.Object.DontDestroyOnLoad(root.gameObject);
                    root = root.parent;
                }
            }

            return newObj;
        }
    }
}
