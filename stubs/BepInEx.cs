// Plain stand-in for the BepInEx mod loader (not rebuilt): the plug-in base class and its two attributes.
using System;

namespace BepInEx {
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute {
        public BepInPlugin(string guid, string name, string version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute {
        public BepInDependency(string guid, string minimumVersion) { }
    }
}
