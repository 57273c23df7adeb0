// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, only as far as
// the game's scripts use them. The loop that drives them is in SceneManager.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// Clones the object and a copy of each of its components, field values included. The clone
        /// is awoken on the next frame.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.components.Clear();
            foreach (Component component in source.components) {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.parent = null;
            return clone;
        }

        public static void Destroy(Object obj, float t = 0) {
            SceneManager.Destroy((GameObject)obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, destroyed;
        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            // A RectTransform takes the place of the Transform, as in the engine.
            if (component is Transform t) {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name) {
            return SceneManager.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) {
            position += rotation * translation;
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            SceneManager.StartCoroutine(this, routine);
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
