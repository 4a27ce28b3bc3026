// Part of the stand-in for the Unity engine: physics and navigation, which hold their values and collide
// nothing: rays hit nothing; box triggers report their contacts (Physics.StepTriggers). The walkable ground (the navigation mesh) is the active scene's rectangle that
// DataFolder/Scenes/<scene>/navmesh.txt gives as "minX minZ maxX maxZ"; a scene without one is open ground
// everywhere. Heights are not reckoned: a point keeps its own y.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) : this() { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; private set; }
        public Vector3 direction { get; private set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        /// <summary>
        /// A hit here always reports its collider's own transform; Unity reports the transform of
        /// the rigidbody the collider is attached to when there is one.
        /// </summary>
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class CharacterJoint : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; }
        public bool isKinematic { get; set; }
        /// <summary>
        /// Asleep here means a velocity of exactly zero; in Unity the physics engine decides,
        /// putting a body to sleep once its energy has stayed below a threshold for a while.
        /// </summary>
        public bool IsSleeping() { return velocity.sqrMagnitude == 0f; }
        /// <summary>
        /// Both force calls are dropped in this stub and velocity stays as it was; Unity adds the
        /// forces to the body's motion.
        /// </summary>
        public void AddRelativeForce(float x, float y, float z) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; }
        public bool isTrigger { get; set; }
        public Collider() { enabled = true; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
        public BoxCollider() { size = Vector3.one; }
    }

    public class MeshCollider : Collider { }

    public static class Physics
    {
        static readonly List<KeyValuePair<BoxCollider, BoxCollider>> s_touching = new List<KeyValuePair<BoxCollider, BoxCollider>>();

        // The frame's trigger contacts: two enabled boxes on active objects, one a trigger and one on an object
        // with a rigidbody, that start to overlap (axis-aligned, at their objects' world places and scales)
        // send OnTriggerEnter(the other box) to both objects' scripts, and OnTriggerExit when they part.
        internal static void StepTriggers()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>())
                if (b.enabled && (b.isTrigger || b.GetComponent<Rigidbody>() != null)) boxes.Add(b);
            List<KeyValuePair<BoxCollider, BoxCollider>> now = new List<KeyValuePair<BoxCollider, BoxCollider>>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Overlap(a, b))
                        now.Add(new KeyValuePair<BoxCollider, BoxCollider>(a, b));
                }
            // No OnTriggerStay is sent in this stub, unlike Unity, which sends it on each physics
            // step while a pair keeps overlapping.
            foreach (KeyValuePair<BoxCollider, BoxCollider> p in now)
                if (!s_touching.Contains(p)) Tell(p, "OnTriggerEnter");
            foreach (KeyValuePair<BoxCollider, BoxCollider> p in s_touching.ToArray())
                if (!now.Contains(p) && !p.Key.m_destroyed && !p.Value.m_destroyed) Tell(p, "OnTriggerExit");
            s_touching.Clear();
            s_touching.AddRange(now);
        }

        static void Tell(KeyValuePair<BoxCollider, BoxCollider> p, string message)
        {
            p.Key.gameObject.SendMessage(message, p.Value, SendMessageOptions.DontRequireReceiver);
            p.Value.gameObject.SendMessage(message, p.Key, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 ca = a.transform.TransformPoint(a.center), cb = b.transform.TransformPoint(b.center);
            Vector3 ha = Vector3.Scale(a.size, a.transform.lossyScale) * 0.5f, hb = Vector3.Scale(b.size, b.transform.lossyScale) * 0.5f;
            return Mathf.Abs(ca.x - cb.x) <= Mathf.Abs(ha.x) + Mathf.Abs(hb.x) && Mathf.Abs(ca.y - cb.y) <= Mathf.Abs(ha.y) + Mathf.Abs(hb.y)
                && Mathf.Abs(ca.z - cb.z) <= Mathf.Abs(ha.z) + Mathf.Abs(hb.z);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
    }

    // The built-in layers keep their numbers; any other name gets the next free number when first asked for.
    public struct LayerMask
    {
        static readonly List<string> s_names = new List<string>(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" });
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = s_names.IndexOf(layerName);
            if (i >= 0) return i;
            if (s_names.Count >= 32) return -1;
            // A name never asked for before becomes a new layer here; Unity returns -1 for a name
            // that is not set up as a layer in the project.
            s_names.Add(layerName);
            return s_names.Count - 1;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < s_names.Count ? s_names[layer] : ""; }
    }

    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }

    public sealed class NavMeshPath
    {
        public NavMeshPath() { corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
        public Vector3[] corners { get; internal set; }
        public NavMeshPathStatus status { get; internal set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;
        static string s_scene;
        static float[] s_area;

        // The active scene's walkable rectangle, or null for open ground.
        static float[] Area()
        {
            string scene = SceneManagement.SceneManager.GetActiveScene().name;
            if (scene == s_scene) return s_area;
            s_scene = scene;
            s_area = null;
            string file = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(StandInHost.DataFolder, "Scenes"), scene), "navmesh.txt");
            if (!System.IO.File.Exists(file)) return null;
            string[] cells = System.IO.File.ReadAllText(file).Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            s_area = new float[4];
            for (int i = 0; i < 4; i++) s_area[i] = float.Parse(cells[i], System.Globalization.CultureInfo.InvariantCulture);
            return s_area;
        }

        static bool Inside(float[] a, Vector3 p) { return a == null || (p.x >= a[0] && p.x <= a[2] && p.z >= a[1] && p.z <= a[3]); }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // The areaMask argument is ignored here; in Unity only the areas it selects count as
            // ground.
            float[] a = Area();
            Vector3 p = a == null ? sourcePosition : new Vector3(Mathf.Clamp(sourcePosition.x, a[0], a[2]), sourcePosition.y, Mathf.Clamp(sourcePosition.z, a[1], a[3]));
            float distance = Vector3.Distance(sourcePosition, p);
            hit = new NavMeshHit { position = p, distance = distance, hit = distance <= maxDistance };
            return hit.hit;
        }
        // True when the walk leaves the ground: the hit is where it leaves, with the edge's inward normal.
        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            float[] a = Area();
            hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(sourcePosition, targetPosition) };
            if (Inside(a, sourcePosition) && Inside(a, targetPosition)) return false;
            Vector3 d = targetPosition - sourcePosition;
            float t = 0f;
            Vector3 normal = Vector3.zero;
            if (Inside(a, sourcePosition))
            {
                t = 1f;
                if (d.x > 0 && sourcePosition.x + d.x > a[2] && (a[2] - sourcePosition.x) / d.x < t) { t = (a[2] - sourcePosition.x) / d.x; normal = new Vector3(-1f, 0f, 0f); }
                if (d.x < 0 && sourcePosition.x + d.x < a[0] && (a[0] - sourcePosition.x) / d.x < t) { t = (a[0] - sourcePosition.x) / d.x; normal = Vector3.right; }
                if (d.z > 0 && sourcePosition.z + d.z > a[3] && (a[3] - sourcePosition.z) / d.z < t) { t = (a[3] - sourcePosition.z) / d.z; normal = new Vector3(0f, 0f, -1f); }
                if (d.z < 0 && sourcePosition.z + d.z < a[1] && (a[1] - sourcePosition.z) / d.z < t) { t = (a[1] - sourcePosition.z) / d.z; normal = Vector3.forward; }
            }
            hit = new NavMeshHit { position = sourcePosition + d * t, normal = normal, distance = d.magnitude * t, hit = true };
            return true;
        }
        // The ground is one rectangle: a path is the straight line between two points on it, and none reaches a
        // point off it.
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            float[] a = Area();
            bool on = Inside(a, sourcePosition) && Inside(a, targetPosition);
            path.corners = on ? new[] { sourcePosition, targetPosition } : new Vector3[0];
            path.status = on ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid;
            return on;
        }
    }
}
