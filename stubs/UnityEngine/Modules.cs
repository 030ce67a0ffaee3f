// Stand-in for the Unity engine: time, input, physics, rendering and the camera's view.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount { get; internal set; }
        public static float time => frameCount * deltaTime;
        /// <summary>
        /// Fixed at 0.02 seconds here, so Time.time is frameCount times 0.02. In Unity, deltaTime
        /// is measured each frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode
    {
        None,
        Space,
        LeftShift,
        RightShift,
        RightControl,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>();
        private static bool _click;

        public static Vector3 mousePosition { get; private set; }

        public static bool anyKeyDown => _down.Count > 0 || _click;

        public static bool GetKey(KeyCode key) => _held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && _click;

        /// <summary>
        /// Any axis name other than "Horizontal" reads the up and down arrows here, whereas Unity
        /// throws ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        private static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);

        /// <summary>
        /// The host presses a key and holds it until Release.
        /// </summary>
        public static void Hold(KeyCode key)
        {
            if (_held.Add(key))
                _down.Add(key);
        }

        public static void Release(KeyCode key) => _held.Remove(key);

        /// <summary>
        /// The host clicks the left mouse button at a screen point in the next frame.
        /// </summary>
        public static void Click(Vector3 position)
        {
            _click = true;
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            _down.Clear();
            _click = false;
        }
    }

    public static class LayerMask
    {
        private static readonly Dictionary<string, int> _layers = new Dictionary<string, int> { ["Default"] = 0 };

        public static int NameToLayer(string layerName)
        {
            if (!_layers.TryGetValue(layerName, out var layer))
                _layers[layerName] = layer = _layers.Count + 7;
            return layer;
        }
    }

    /// <summary>
    /// An axis-aligned box centred on its object, sized by its object's scale.
    /// </summary>
    public class BoxCollider : Component
    {
        internal bool Intersect(Ray ray, ref float distance)
        {
            float near = 0, far = distance;
            for (var i = 0; i < 3; i++)
            {
                // The box here uses only the object's own localScale and ignores its rotation and
                // parents' scale, both of which Unity's box collider follows.
                float min = transform.position[i] - transform.localScale[i] / 2, max = min + transform.localScale[i];
                if (ray.direction[i] == 0)
                {
                    if (ray.origin[i] < min || ray.origin[i] > max)
                        return false;
                    continue;
                }
                float t1 = (min - ray.origin[i]) / ray.direction[i], t2 = (max - ray.origin[i]) / ray.direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far)
                return false;
            // A ray that starts inside a box hits it at distance 0 here, whereas Unity's Raycast
            // does not detect colliders it starts inside.
            distance = near;
            return true;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = new RaycastHit();
            var distance = maxDistance;
            foreach (var go in GameObject.All.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
            {
                var box = go.GetComponent<BoxCollider>();
                var nearer = distance;
                if (box != null && box.Intersect(ray, ref nearer) && (hitInfo.transform == null || nearer < distance))
                {
                    distance = nearer;
                    hitInfo.transform = go.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Rigidbody : Component
    {
        private Vector3 _velocity;
        private int _movedFrame;

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        public Vector3 velocity => _movedFrame == Time.frameCount ? _velocity : Vector3.zero;

        public void MovePosition(Vector3 position)
        {
            _velocity = (position - transform.position) / Time.deltaTime;
            _movedFrame = Time.frameCount;
            transform.position = position;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => _bools[name] = value;

        public void Rebind() => _bools.Clear();
    }

    public class Mesh : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal bool WasInView;
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing here, whereas Unity's version draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Ray r)
        {
        }
    }

    public class Camera : Component
    {
        public int cullingMask = -1;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// An orthographic view of an 800×600 screen at 100 pixels to a unit.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(transform.position + transform.rotation * new Vector3((pos.x - 400) / 100, (pos.y - 300) / 100, 0), transform.rotation * Vector3.forward);

        private bool InView(GameObject go) => go.activeInHierarchy && (cullingMask & 1 << go.layer) != 0;

        internal void CheckVisibility()
        {
            foreach (var renderer in Object.FindObjectsOfType<Renderer>())
            {
                var inView = InView(renderer.gameObject);
                // Only OnBecameVisible is sent here, and "in view" means active and in the culling
                // mask. Unity also sends OnBecameInvisible and tests the camera's view volume.
                if (inView && !renderer.WasInView)
                    renderer.SendMessage("OnBecameVisible");
                renderer.WasInView = inView;
            }
        }

        /// <summary>
        /// The host's view of the screen: the camera, each renderer in view, then each active text and image.
        /// </summary>
        public string Render()
        {
            var lines = new List<string> { $"{gameObject.name} {transform.position} looking {transform.rotation * Vector3.forward}" };
            foreach (var renderer in Object.FindObjectsOfType<Renderer>().Where(r => InView(r.gameObject)))
            {
                var t = renderer.transform;
                var mesh = renderer.GetComponent<MeshFilter>()?.sharedMesh;
                lines.Add($"{t.gameObject.name} {t.position}" + (t.localScale != Vector3.one ? $" scale {t.localScale}" : "")
                    + Alpha(renderer.material.color) + (mesh != null ? $" mesh {mesh.name}" : ""));
            }
            lines.AddRange(Object.FindObjectsOfType<Text>().Select(text => $"{text.gameObject.name}: {text.text}{Alpha(text.color)}"));
            lines.AddRange(Object.FindObjectsOfType<Image>().Select(image => $"{image.gameObject.name}: sprite {image.sprite?.name}"));
            return string.Join(Environment.NewLine, lines);
        }

        private static string Alpha(Color color) => color.a < 0.995f ? " alpha " + color.a.ToString("0.00", CultureInfo.InvariantCulture) : "";
    }
}
