// Stand-in for the Unity engine: the player loop. It calls the scripts' messages by name, as the
// engine does, and is driven by the host one frame at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Every object, in creation order.
        internal static List<GameObject> objects = new List<GameObject>();
        private static List<GameObject> destroyed = new List<GameObject>();
        private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        // Clears everything and loads the first scene.
        public static void Start(string sceneName)
        {
            objects.Clear();
            destroyed.Clear();
            touching.Clear();
            SceneManager.reset();
            Input.reset();
            Application.hasQuit = false;
            SceneManager.load(sceneName);
            destroyQueued();
        }

        // One frame: FixedUpdate, the physics step, the contact messages for the pairs touching in
        // this frame, Update; then what was destroyed goes and a requested scene loads.
        public static void Frame(IEnumerable<(GameObject, GameObject)> contacts)
        {
            each(null);
            each("FixedUpdate");
            // This stub runs FixedUpdate and this step exactly once per frame with a fixed 0.02 s;
            // Unity may run zero or several physics steps in one frame.
            foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D))) {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            // In this stub contacts come only from the host's list, not from collider shapes,
            // whereas Unity detects overlapping colliders itself.
            var now = new HashSet<(GameObject, GameObject)>(contacts);
            foreach (var pair in now) contact(pair, touching.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in touching.Where(p => !now.Contains(p))) contact(pair, "Exit");
            touching = now;
            each("Update");
            destroyQueued();
            if (SceneManager.pending != null) {
                string sceneName = SceneManager.pending;
                SceneManager.pending = null;
                SceneManager.load(sceneName);
                destroyQueued();
            }
        }

        internal static IEnumerable<GameObject> active() => objects.Where(go => go.activeInHierarchy).ToArray();

        private static void each(string message)
        {
            foreach (GameObject go in active()) {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray()) {
                    if (!go.activeInHierarchy || !behaviour.awoken || !behaviour.enabled) continue;
                    if (!behaviour.started) {
                        behaviour.started = true;
                        send(behaviour, "Start");
                    }
                    if (message != null) send(behaviour, message);
                }
            }
        }

        private static void contact((GameObject, GameObject) pair, string phase)
        {
            var (a, b) = pair;
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null) return;
            if (colliderA.isTrigger || colliderB.isTrigger) {
                send(a, "OnTrigger" + phase + "2D", colliderB);
                send(b, "OnTrigger" + phase + "2D", colliderA);
            } else {
                // Collision messages go out here even when neither object has a Rigidbody2D, and
                // contacts is always empty; Unity sends them only when a body is involved and
                // fills in the contact points.
                send(a, "OnCollision" + phase + "2D", new Collision2D { gameObject = b, contacts = new ContactPoint2D[0] });
                send(b, "OnCollision" + phase + "2D", new Collision2D { gameObject = a, contacts = new ContactPoint2D[0] });
            }
        }

        private static void send(GameObject go, string message, object argument)
        {
            if (!go.activeInHierarchy || !objects.Contains(go)) return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray()) {
                if (behaviour.awoken && behaviour.enabled) send(behaviour, message, argument);
            }
        }

        // An exception in a script is printed and the frame goes on, as in the engine's console.
        private static void send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : arguments);
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        internal static void enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken) {
                behaviour.awoken = true;
                send(behaviour, "Awake");
            }
            if (behaviour.enabled) send(behaviour, "OnEnable");
        }

        // Runs OnEnable (Awake first where it never ran) or OnDisable down the hierarchy.
        internal static void activeChanged(GameObject go, bool active)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray()) {
                if (active) {
                    enable(behaviour);
                } else if (behaviour.awoken && behaviour.enabled) {
                    send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) activeChanged(child.gameObject, active);
            }
        }

        internal static void destroyLater(GameObject go)
        {
            destroyed.Add(go);
        }

        private static void destroyQueued()
        {
            foreach (GameObject go in destroyed.ToArray()) destroyNow(go);
            destroyed.Clear();
        }

        internal static void destroyNow(GameObject go)
        {
            if (!objects.Contains(go)) return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray()) {
                if (go.activeInHierarchy && behaviour.enabled) send(behaviour, "OnDisable");
                send(behaviour, "OnDestroy");
            }
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
        }
    }
}
