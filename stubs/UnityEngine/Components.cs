// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the game's
// scripts use. They hold their values; physics, visibility and the camera's view are worked out by
// the loop in SceneManager.cs. Art and sound are placeholders with names.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
    }

    /// <summary>A box centred on the transform, of the size the scene gives it.</summary>
    public class Collider2D : Component {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds => new Bounds(transform.position, size);
    }

    /// <summary>Drawn as a box centred on the transform, of the size the scene gives it.</summary>
    public class Renderer : Component {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer {
        public Material[] materials;
        public Material material => materials[0];
    }

    public class Material : Object {
        public Vector2 mainTextureOffset;
    }

    public class Sprite : Object {
        public Bounds bounds;
    }

    public class TextAsset : Object {
        public string text;
    }

    /// <summary>Orthographic, looking down z.</summary>
    public class Camera : Component {
        public float orthographicSize = 5;

        public static Camera main => SceneManager.Find<Camera>();

        float halfWidth => orthographicSize * Screen.width / Screen.height;
        internal Bounds view => new Bounds(transform.position, new Vector2(2 * halfWidth, 2 * orthographicSize));

        public Vector3 ViewportToWorldPoint(Vector3 position) {
            Vector3 c = transform.position;
            return new Vector3(c.x + (2 * position.x - 1) * halfWidth, c.y + (2 * position.y - 1) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position) {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / halfWidth / 2 + 0.5f, (position.y - c.y) / orthographicSize / 2 + 0.5f, position.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>The playing position; Play starts the clip over.</summary>
        public float time;
        /// <summary>The clip of the last PlayOneShot, kept so that it can be seen.</summary>
        public AudioClip lastOneShot;

        public void Play() {
            isPlaying = true;
            time = 0;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) {
            lastOneShot = clip;
        }
    }

    public static class AudioListener {
        public static bool pause;
    }

    public class Animator : Component {
        /// <summary>The length of the current state, as the scene sets it.</summary>
        public float stateLength;
        Dictionary<string, bool> bools;

        public void SetBool(string name, bool value) {
            (bools ??= new Dictionary<string, bool>())[name] = value;
        }

        public bool GetBool(string name) => bools != null && bools.GetValueOrDefault(name);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = stateLength };
    }

    public struct AnimatorStateInfo {
        public float length;
    }

    public enum LightType { Point, Spot }

    public class Light : Component {
        public LightType type;
        public float intensity = 1, range = 10;
        float angle = 30;

        /// <summary>Kept within 1 to 179 degrees, as in the engine.</summary>
        public float spotAngle {
            get => angle;
            set => angle = Math.Clamp(value, 1f, 179f);
        }
    }
}
