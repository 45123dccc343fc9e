// Stand-in for the Unity engine's player loop, scene loading and 2D physics step, plainly: the part
// of the engine that a host program drives. Not the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<GameObject> objects = new List<GameObject>();
        static List<GameObject> destroyed = new List<GameObject>();
        static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
        static string levelToLoad;

        /// <summary>The GUI labels of the last frame.</summary>
        public static readonly List<string> Labels = new List<string>();

        public static string LoadedLevelName { get; private set; }

        public static IList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>Registers the code that builds a scene, under the name that LoadLevel takes.</summary>
        public static void Register(string levelName, Action build)
        {
            levels[levelName] = build;
        }

        /// <summary>Replaces the scene now with a newly built one.</summary>
        public static void Load(string levelName)
        {
            objects = new List<GameObject>();
            destroyed = new List<GameObject>();
            touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            Labels.Clear();
            LoadedLevelName = levelName;
            levels[levelName]();
        }

        /// <summary>Makes an object kept out of the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void Destroy(GameObject gameObject)
        {
            destroyed.Add(gameObject);
        }

        internal static void LoadAtEndOfFrame(string levelName)
        {
            levelToLoad = levelName;
        }

        /// <summary>Runs one frame: Start where due, FixedUpdate, the physics step, Update, OnGUI,
        /// then removes what was destroyed and loads the level asked for.</summary>
        public static void Step()
        {
            GameObject[] frame = objects.ToArray();
            Labels.Clear();
            foreach (GameObject gameObject in frame)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    MonoBehaviour script = component as MonoBehaviour;
                    // Unity calls Awake and OnEnable before Start. This stub never calls either,
                    // only Start.
                    if (script != null && !script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                }
            }
            Send(frame, "FixedUpdate");
            StepPhysics(frame);
            Send(frame, "Update");
            Send(frame, "OnGUI");
            foreach (GameObject gameObject in destroyed)
            {
                objects.Remove(gameObject);
            }
            destroyed.Clear();
            Input.EndFrame();
            if (levelToLoad != null)
            {
                string levelName = levelToLoad;
                levelToLoad = null;
                Load(levelName);
            }
        }

        static void StepPhysics(GameObject[] frame)
        {
            float step = Time.deltaTime;
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject gameObject in frame)
            {
                Rigidbody2D body = gameObject.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    float keep = 1f / (1f + body.drag * step);
                    body.velocity = new Vector2((body.velocity.x + body.force.x / body.mass * step) * keep,
                        (body.velocity.y + body.force.y / body.mass * step) * keep);
                    body.force = new Vector2();
                    Vector3 position = gameObject.transform.position;
                    gameObject.transform.position = new Vector3(position.x + body.velocity.x * step,
                        position.y + body.velocity.y * step, position.z);
                }
                Collider2D collider = gameObject.GetComponent<Collider2D>();
                if (collider != null)
                {
                    colliders.Add(collider);
                }
            }

            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    float dx = a.transform.position.x - b.transform.position.x;
                    float dy = a.transform.position.y - b.transform.position.y;
                    float reach = a.radius + b.radius;
                    if (dx * dx + dy * dy >= reach * reach)
                    {
                        continue;
                    }
                    KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    now.Add(pair);
                    // Unity sends OnTriggerEnter2D when a trigger overlap begins, and
                    // OnCollisionStay2D and OnCollisionExit2D for solid contacts, and it pushes
                    // solid colliders apart. This stub sends only OnTriggerStay2D, OnTriggerExit2D
                    // and OnCollisionEnter2D, and overlapping solid bodies pass through each
                    // other.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerStay2D", b);
                        Send(b.gameObject, "OnTriggerStay2D", a);
                    }
                    else if (!touching.Contains(pair))
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            }
            foreach (KeyValuePair<Collider2D, Collider2D> pair in touching)
            {
                bool bothHere = colliders.Contains(pair.Key) && colliders.Contains(pair.Value);
                if (bothHere && !now.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger))
                {
                    Send(pair.Key.gameObject, "OnTriggerExit2D", pair.Value);
                    Send(pair.Value.gameObject, "OnTriggerExit2D", pair.Key);
                }
            }
            touching = now;
        }

        static void Send(GameObject[] frame, string message)
        {
            foreach (GameObject gameObject in frame)
            {
                Send(gameObject, message);
            }
        }

        /// <summary>Calls the method of that name, private or not, on each script of the object.</summary>
        static void Send(GameObject gameObject, string message, params object[] arguments)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null)
                {
                    Call(script, message, arguments);
                }
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] arguments)
        {
            Type type = script.GetType();
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method != null)
            {
                // Unity logs an exception thrown by a script callback and goes on with the frame.
                // Here it propagates out of Step and stops the rest of the frame.
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
