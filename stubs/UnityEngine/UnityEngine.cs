// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/, the
// example start and the tests call, each doing its real work, and Host, the part that the engine runs for
// them (scenes, the live objects and the frame loop at a fixed step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    // Rotation is kept and copied, never applied: nothing here turns.
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 s here, unlike Unity, where deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return Host.frameCount * deltaTime; } }
    }

    public enum KeyCode { Space, A, D, R, S, W }

    public static class Input
    {
        // The keys held in this frame and in the one before; the host sets the first.
        internal static KeyCode[] held = new KeyCode[0], before = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return before.Contains(key) && !held.Contains(key); }
    }

    public static class Application
    {
        internal static int? levelToLoad;

        public static int loadedLevel { get; internal set; }

        // The scene ends at the end of this frame.
        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            copy.SetActive(prefab.activeSelf);
            // Only the prefab's own components are copied, and shallowly. Unlike Unity, its
            // children are not cloned with it.
            foreach (Component part in prefab.components)
            {
                copy.Add(part.Copy());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Host.doomed.Add((GameObject)obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        // As in the engine, an object that has left the scene equals null.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(b, null)) return ReferenceEquals(a, null) || a.destroyed;
            if (ReferenceEquals(a, null)) return b.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        // A new object is live in the scene; the host makes prefabs, which are not.
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (live) Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            // Deactivating affects only this object and its children keep running, unlike Unity,
            // where an inactive parent makes its whole hierarchy inactive.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        internal T Add<T>(T part) where T : Component
        {
            part.gameObject = this;
            part.started = false;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>()
        {
            // The Transform is not in this list, so GetComponent<Transform>() gives null, unlike
            // Unity, which returns the object's Transform.
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name, private ones too, on every component; inactive objects get none.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component takes is ignored silently, unlike Unity, whose default
            // SendMessage option logs an error when there is no receiver.
            foreach (Component part in components.ToList())
            {
                if (active) part.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    // A child keeps its place beside its parent as the parent moves.
    public class Transform : Component
    {
        private Transform above;
        private Vector3 local;

        public Quaternion rotation { get; set; }

        public Vector3 position
        {
            // Only the parent's position is added; unlike Unity, the parent's rotation and scale
            // do not affect the child.
            get { return above == null ? local : above.position + local; }
            set { local = above == null ? value : value - above.position; }
        }

        public Transform parent
        {
            get { return above; }
            set
            {
                Vector3 world = position;
                above = value;
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Routine { owner = this, steps = routine });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Bodies here move only by their velocity, with no gravity, mass or drag. In Unity a
        /// dynamic Rigidbody2D falls under gravity by default.
        /// </summary>
        public Vector2 velocity { get; set; }
    }

    // A box centred on its object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    // A blank placeholder: a name and no sound.
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        // The playback time runs on while the source plays.
        private void Update()
        {
            if (isPlaying) time += Time.deltaTime;
        }
    }

    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
        }

        // The builders of the scenes by build index, as the engine's build settings list them.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static int frameCount;
        private static readonly List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        // Runs that many seconds of frames with those keys held: down on the first frame, up on the next one after.
        public static void Run(float seconds, params KeyCode[] keys)
        {
            Input.held = keys;
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            {
                Frame();
            }
            Input.held = new KeyCode[0];
        }

        public static void Frame()
        {
            List<GameObject> live = objects.Where(o => o.activeSelf).ToList();
            List<Component> parts = live.SelectMany(o => o.components).ToList();
            foreach (Component part in parts.Where(p => !p.started))
            {
                part.started = true;
                part.Call("Start", null);
            }
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its own
            // fixed step, zero or more times a frame.
            live.ForEach(o => o.SendMessage("FixedUpdate"));
            foreach (Rigidbody2D body in parts.OfType<Rigidbody2D>())
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            Touch(parts.OfType<Collider2D>().ToList());
            live.ForEach(o => o.SendMessage("Update"));
            foreach (Routine routine in routines.Where(r => r.frame <= frameCount).ToList())
            {
                routines.Remove(routine);
                Resume(routine);
            }
            Input.before = Input.held;
            frameCount++;
            EndOfFrame();
        }

        // Sends the enter messages for each pair of boxes that begin to overlap in this frame.
        private static void Touch(List<Collider2D> boxes)
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    Vector3 gap = a.transform.position - b.transform.position;
                    if (a.gameObject == b.gameObject || Math.Abs(gap.x) * 2 >= a.size.x + b.size.x || Math.Abs(gap.y) * 2 >= a.size.y + b.size.y)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    // Messages go for any two overlapping boxes, unlike Unity, which needs a
                    // Rigidbody2D on at least one of them. Colliding boxes are not pushed apart,
                    // and no Stay or Exit messages are sent.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        // Runs a coroutine to its next yield; a WaitForSeconds waits that long, anything else a frame.
        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.frame = frameCount + Math.Max(1, (int)Math.Round((wait == null ? 0 : wait.seconds) / Time.deltaTime));
            routines.Add(routine);
        }

        // Destroyed objects, and their children, leave the scene; then a scene that was asked for is loaded.
        public static void EndOfFrame()
        {
            if (Application.levelToLoad != null) doomed.UnionWith(objects);
            foreach (GameObject gone in objects.Where(Doomed).ToList())
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
            doomed.Clear();
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            if (Application.levelToLoad != null)
            {
                Application.loadedLevel = Application.levelToLoad.Value;
                Application.levelToLoad = null;
                scenes[Application.loadedLevel]();
            }
        }

        private static bool Doomed(GameObject o)
        {
            return doomed.Contains(o) || (o.transform.parent != null && Doomed(o.transform.parent.gameObject));
        }
    }
}
