// Plain stand-in for the Unity engine (not rebuilt): only the members the plug-in, the example and the tests call.
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        public bool keptAcrossLoads;
        public static void DontDestroyOnLoad(Object target) => target.keptAcrossLoads = true;
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component {
        public Transform parent;
        public void SetParent(Transform newParent) => parent = newParent;
    }

    public class GameObject : Object {
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this, name = name };
            // The stub runs Awake at once and nothing else. Unity also calls OnEnable right away
            // and calls Start before the first frame, which this stub never does.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class Texture2D : Object { }

    public class Sprite : Object {
        public Texture2D texture;
    }
}
