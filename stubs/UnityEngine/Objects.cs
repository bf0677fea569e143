// Stand-in for Unity's scene objects (engine stand-in; Unity is not rebuilt and nothing is drawn):
// GameObjects in one scene, components, a Transform hierarchy, meshes, materials, textures, sound
// sources and animations, with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>A copy in the scene of a GameObject with its components and children, named original + "(Clone)".</summary>
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Unity also accepts a Component here and clones its GameObject. This stub casts
            // straight to GameObject, so passing a component throws InvalidCastException.
            GameObject copy = Clone((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            Transform from = source.transform, to = copy.transform;
            if (parent == null)
            {
                to.localPosition = from.position;
                to.localRotation = from.rotation;
                to.localScale = from.lossyScale;
            }
            else
            {
                to.Attach(parent);
                to.localPosition = from.localPosition;
                to.localRotation = from.localRotation;
                to.localScale = from.localScale;
            }
            // Each component is a shallow memberwise copy. Fields that point at the source's
            // objects still point at them afterwards, whereas Unity points references inside the
            // copied hierarchy at the copies. A copied MonoBehaviour also keeps its started flag,
            // so a copy of one whose Start has already run never gets Start, unlike Unity, where
            // every new instance gets its own Start.
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.Add(c.Clone());
            foreach (Transform child in from.children)
                Clone(child.gameObject, to);
            return copy;
        }

        /// <summary>Takes a GameObject and its children out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Unity also destroys a component passed on its own, while this stub ignores anything
            // that is not a GameObject. Unity also delays destruction until after the current
            // Update loop, so the object still compares non-null for the rest of that frame; here
            // it compares equal to null and stops running at once.
            GameObject go = obj as GameObject;
            if (go == null) return;
            go.transform.Detach();
            go.MarkDestroyed();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        internal bool activeSelf = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            ownTransform = new Transform();
            Add(ownTransform);
            if (inScene) EngineHost.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        /// <summary>Reads as active in the hierarchy; writing sets this object's own state.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type type)
        {
            return Add((Component)Activator.CreateInstance(type, true));
        }

        internal Component Add(Component c)
        {
            c.owner = this;
            components.Add(c);
            MonoBehaviour behaviour = c as MonoBehaviour;
            if (behaviour != null)
            {
                EngineHost.behaviours.Add(behaviour);
                // Awake runs as soon as the behaviour is added, even on an inactive GameObject.
                // Unity waits until the object is active, and it also calls OnEnable, which this
                // stub never does.
                EngineHost.Call(behaviour, "Awake");
            }
            return c;
        }

        /// <summary>The first component of T or of a subclass of T.</summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }

        /// <summary>An active object by name, or by a path of names such as "Parent/child".</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.gameObject.name == path[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return owner.audio; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    /// <summary>
    /// Position, rotation and scale relative to the parent; the world values compose through the
    /// parents, so moving, turning or scaling a parent carries its children.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                Detach();
                if (value != null) Attach(value);
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(Divide(s.x, ps.x), Divide(s.y, ps.y), Divide(s.z, ps.z));
                rotation = r;
                position = p;
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Divide(local.x, s.x), Divide(local.y, s.y), Divide(local.z, s.z));
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public bool useGUILayout { get; set; }

        /// <summary>Runs the routine to its first yield; the engine resumes it on later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Coroutine c = new EngineHost.Coroutine { owner = this, routine = routine };
            if (c.Step()) EngineHost.coroutines.Add(c);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Vector3[] normals = new Vector3[0];
    }

    public class MeshFilter : Component
    {
        Mesh ownMesh;

        /// <summary>Made on first read.</summary>
        public Mesh mesh
        {
            get { return ownMesh ?? (ownMesh = new Mesh()); }
            set { ownMesh = value; }
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }

        /// <summary>The world box of the object's mesh.</summary>
        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                Vector3[] corners = filter == null ? new Vector3[0] : filter.mesh.vertices.Select(v => transform.TransformPoint(v)).ToArray();
                if (corners.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Vector3 min = new Vector3(corners.Min(c => c.x), corners.Min(c => c.y), corners.Min(c => c.z));
                Vector3 max = new Vector3(corners.Max(c => c.x), corners.Max(c => c.y), corners.Max(c => c.z));
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name returns a new Shader in this stub. Unity returns null for a shader that it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        /// <summary>
        /// A new Material here starts with a texture scale of (0, 0). In Unity it starts at (1, 1).
        /// </summary>
        public Vector2 mainTextureScale { get; set; }

        public void SetTextureOffset(string propertyName, Vector2 offset) { textureOffsets[propertyName] = offset; }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Packs the textures' rectangles in rows into this atlas, no wider or taller than
        /// maximumAtlasSize (all are scaled down by halves until they fit), and returns each one's
        /// rectangle in 0..1 UV space, in input order; an empty slot gets an empty rectangle, as
        /// the engine's packer gives.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            // No pixels are copied; only the atlas's width and height and the rectangles are set.
            // Because the rectangles come from this simple row packing, they need not match the
            // ones Unity's packer picks for the same textures.
            float scale = 1;
            while (true)
            {
                int x = 0, y = 0, row = 0, usedWidth = 0;
                int[,] place = new int[textures.Length, 4];
                for (int i = 0; i < textures.Length; i++)
                {
                    if (textures[i] == null) continue;
                    int w = Math.Max(1, (int)(textures[i].width * scale)), h = Math.Max(1, (int)(textures[i].height * scale));
                    if (x > 0 && x + w > maximumAtlasSize)
                    {
                        x = 0;
                        y += row + padding;
                        row = 0;
                    }
                    place[i, 0] = x; place[i, 1] = y; place[i, 2] = w; place[i, 3] = h;
                    usedWidth = Math.Max(usedWidth, x + w);
                    row = Math.Max(row, h);
                    x += w + padding;
                }
                int usedHeight = y + row;
                if (usedWidth <= maximumAtlasSize && usedHeight <= maximumAtlasSize)
                {
                    width = usedWidth;
                    height = usedHeight;
                    Rect[] rects = new Rect[textures.Length];
                    for (int i = 0; i < textures.Length; i++)
                        if (textures[i] != null) rects[i] = new Rect((float)place[i, 0] / width, (float)place[i, 1] / height, (float)place[i, 2] / width, (float)place[i, 3] / height);
                    return rects;
                }
                scale /= 2;
            }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        float playedAt;
        bool playing;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;

        /// <summary>From Play until the clip's length has passed or Stop is called; never without a clip.</summary>
        public bool isPlaying
        {
            get { return playing && clip != null && Time.time - playedAt < clip.length; }
        }

        public void Play()
        {
            playing = true;
            playedAt = Time.time;
        }

        public void Stop() { playing = false; }
    }

    public enum WrapMode { Default = 0, Loop = 2 }

    public class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        internal void AddState(string clipName) { states[clipName] = new AnimationState { name = clipName }; }

        /// <summary>The state of the named clip, or null for a clip this animation has not.</summary>
        public AnimationState this[string clipName]
        {
            get { AnimationState s; return states.TryGetValue(clipName, out s) ? s : null; }
        }

        /// <summary>Nothing is drawn: true when the animation has that clip to play.</summary>
        public bool Play(string clipName) { return states.ContainsKey(clipName); }

        internal override Component Clone()
        {
            Animation copy = (Animation)base.Clone();
            copy.states = new Dictionary<string, AnimationState>();
            foreach (string clipName in states.Keys) copy.AddState(clipName);
            return copy;
        }
    }

    /// <summary>An orthographic camera: the stand-in knows no other kind.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first active camera in the scene.</summary>
        public static Camera main
        {
            get
            {
                // Unity's Camera.main gives the first enabled camera tagged MainCamera. This stub
                // ignores both the tag and the enabled flag, and takes the first camera on any
                // active object.
                foreach (GameObject go in EngineHost.objects)
                {
                    Camera c = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                return null;
            }
        }

        /// <summary>The ray through a screen pixel (from the bottom left), along the camera's view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion r = transform.rotation;
            float aspect = (float)Screen.width / Screen.height;
            float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
            Vector3 origin = transform.position + r * Vector3.right * (nx * orthographicSize * aspect) + r * Vector3.up * (ny * orthographicSize);
            return new Ray(origin, r * Vector3.forward);
        }
    }
}
