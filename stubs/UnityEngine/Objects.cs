// Stand-in for the Unity engine (UnityEngine.dll), which can't run here: the scene objects,
// components and maths types that the game's scripts use, and no physics. The host sets what the
// physics would (wheel rpm, velocity) and sends the trigger and collision messages itself.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>The first component of that type on an active object.</summary>
        public static Object FindObjectOfType(Type type) =>
            EngineHost.Live().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Destroys the object after the frame; its scripts' OnDestroy run then.</summary>
        public static void Destroy(Object obj) => EngineHost.destroyed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public Collider collider => GetComponent<Collider>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, public or private, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null) {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) EngineHost.Call(script, methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public Collider collider => gameObject.collider;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component {
        internal bool started;

        public static void print(object message) => EngineHost.Log(message?.ToString() ?? "Null");
    }

    public class Transform : Component {
        public Vector3 localPosition;
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 1, FreezeRotation = 2 }

    public class Rigidbody : Component {
        public Vector3 centerOfMass;
        public Vector3 velocity;
        public float drag;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component {
        public bool isTrigger;
    }

    public class WheelCollider : Collider {
        public float rpm;
        public float motorTorque;
    }

    public class Collision {
    }

    public class AudioClip : Object {
    }

    /// <summary>Plays nothing: prints the clip it would play.</summary>
    public class AudioSource : Component {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => EngineHost.Log("AudioSource plays " + clip?.name);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    }

    /// <summary>Only the identity rotation is used, so no rotation is kept.</summary>
    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }
}
