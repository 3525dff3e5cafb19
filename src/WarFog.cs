/*
 * Draws the fog-of-war reveal as a lazily created singleton. Each FogSpot is a vertex-coloured
 * mesh on the WarFog layer that follows a Transform. A dedicated orthographic camera renders only
 * that layer into a single-channel render texture with a black background, and a fog layer prefab
 * samples that texture through its material. AddSpot registers spots by id in _actives, and Update
 * rebuilds and positions them each frame. DelSpot moves a spot to _dead, where it fades out before
 * it is hidden and pushed onto _cache for reuse by CreateFogSpot.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarFog : MonoEmbody
{
    public class FogSpot
    {
        public enum ShapeType
        {
            Circle,
            Rect,
        };

        /// <summary>
        /// The number of segments in a circle's ring.
        /// </summary>
        private const int GeometryComplex = 32;
        public const float FadeIn = 1.0f;
        public const float FadeOut = 1.0f;

        /// <summary>
        /// This is the key in WarFog._actives.
        /// </summary>
        public int _id;
        /// <summary>
        /// The spot copies this transform's position and rotation on every Update. While it is
        /// null, the spot stays where it is.
        /// </summary>
        public Transform _trans;
        public Color32 _color;
        ShapeType _shape;
        float _size;
        float _sizeX;
        float _sizeZ;

        protected Mesh _mesh;
        public GameObject _spot;

        /// <summary>
        /// Fade factors shrink by FadeSpeed each Update, so 1 becomes 0.75^17 ≈ 0.0075, below the
        /// 0.01 cutoff, after 17 updates.
        /// </summary>
        public float _fadeIn = 1f;
        public float _fadeOut = 1f;

        //所有的变化
        bool _dirty = true;

        /// <summary>
        /// HighLightSpot and ClearHighLightSpot use this to force a colour rebuild.
        /// </summary>
        public bool dirty { set { _dirty = value; } }

        public ShapeType shape
        {
            get { return _shape; }
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                    _dirty = true;
                }
            }
        }

        public float size
        {
            get { return _size; }
            set
            {
                // A floor of 0.5 keeps the inner radius, size - 0.5, at zero or above.
                value = Mathf.Max(value, 0.5f);
                if (_size != value)
                {
                    _size = value;
                    _dirty = true;
                }
            }
        }

        public float sizeX
        {
            get { return _sizeX; }
            set
            {
                // The rectangle's sides have a floor of 1.
                value = Mathf.Max(value, 1);
                if (_sizeX != value)
                {
                    _sizeX = value;
                    _dirty = true;
                }
            }
        }

        public float sizeZ
        {
            get { return _sizeZ; }
            set
            {
                value = Mathf.Max(value, 1);
                if (_sizeZ != value)
                {
                    _sizeZ = value;
                    _dirty = true;
                }
            }
        }


        protected List<Vector3> _verts = new List<Vector3>();
        protected List<Color32> _colors = new List<Color32>();
        protected List<int> _triangles = new List<int>();

        /// <summary>
        /// A new GameObject with its own mesh, parented under the WarFog object, is created once
        /// per FogSpot. Pooled spots reuse it.
        /// </summary>
        public void Init(Transform parent)
        {
            _spot = new GameObject("FogSpot");
            _spot.layer = LayerMask.NameToLayer("WarFog");
            _spot.transform.parent = parent;

            MeshFilter mf = _spot.AddComponent<MeshFilter>();
            _mesh = new Mesh();
            mf.sharedMesh = _mesh;

            Renderer mr = _spot.AddComponent<MeshRenderer>();
            mr.sharedMaterial = Resources.Load("WarFog/Materials/WarFogSpot") as Material;
        }

        public void Update()
        {
            // _fadeIn decays on every update, and the mesh is rebuilt while either fade factor is
            // above 0.01.
            _fadeIn *= FadeSpeed;
            if (_fadeIn > 0.01f || _fadeOut > 0.01f)
                _dirty = true;

            if (_dirty)
            {
                UpdateMesh();
                _dirty = false;
            }

            if (null != _spot && null != _trans)
            {
                _spot.transform.position = _trans.position;
                _spot.transform.rotation = _trans.rotation;
            }
        }

        /// <summary>
        /// Rebuilds the vertices, per-vertex colours and triangles. Every vertex gets one colour,
        /// so the lists stay the same length.
        /// </summary>
        protected void UpdateMesh()
        {
            _verts.Clear();
            _colors.Clear();
            _triangles.Clear();

            Color col = _color;
            // While any id is highlighted, other spots dim to 70% and highlighted spots turn
            // white.
            if (WarFog._instance._highLight.Count > 0)
            {
                if (!WarFog._instance._highLight.Exists(x => x == _id))
                {
                    col *= 0.7f;
                }
                else
                {
                    col = Color.white;
                }
            }

            // Fade-in scales the colour by (1 - _fadeIn). After 1 update, _fadeIn is 0.75, so the
            // colour is at 25%. Fade-out scales it by _fadeOut. Both scale alpha too.
            if (_fadeIn > 0.01f)
                col *= (1 - _fadeIn) / FadeIn;
            if (_fadeOut > 0.01f)
                col *= _fadeOut / FadeOut;

            // The circle has a centre vertex 0, then (inner, outer) vertex pairs. The inner vertex
            // sits at size - 0.5 with the spot colour and the outer at size + 1 in black, so size
            // 3 is solid out to 2.5 and fades to black at 4.
            if (shape == ShapeType.Circle)
            {
                Vector3 dir = new Vector3(1f, 0f, 0f);
                Vector3 s1 = dir * (_size - 0.5f);
                Vector3 s2 = dir * (_size + 1f);
                _verts.Add(Vector3.zero);
                _verts.Add(s1);
                _verts.Add(s2);

                _colors.Add(col);
                _colors.Add(col);
                _colors.Add(Color.black);

                // Angles run from 1 to 32 steps, so the last pair repeats the angle-0 pair and
                // closes the ring.
                for (int i = 1; i <= GeometryComplex; i++)
                {
                    float angle = Mathf.PI * i * 2f / GeometryComplex;
                    dir = new Vector3((float)Mathf.Cos(angle), 0f, (float)Mathf.Sin(angle));
                    Vector3 i1 = dir * (_size - 0.5f);
                    Vector3 i2 = dir * (_size + 1f);
                    int start = _verts.Count;
                    _verts.Add(i1);
                    _verts.Add(i2);

                    _colors.Add(col);
                    _colors.Add(Color.black);

                    // Each step adds a centre-fan triangle and two triangles that fill the ring
                    // quad between the previous pair and this one.
                    _triangles.Add(0);
                    _triangles.Add(start);
                    _triangles.Add(start - 2);

                    _triangles.Add(start);
                    _triangles.Add(start + 1);
                    _triangles.Add(start - 1);

                    _triangles.Add(start);
                    _triangles.Add(start - 1);
                    _triangles.Add(start - 2);
                }
            }

            if (_shape == ShapeType.Rect)
            {
                // The inner half-extents are size/2 - 0.5 and the outer ones are size/2 + 1,
                // giving a 1.5-wide soft edge like the circle's.
                float minX = _sizeX / 2f - 0.5f;
                float minZ = sizeZ / 2f - 0.5f;
                float maxX = _sizeX / 2f + 1;
                float maxZ = sizeZ / 2f + 1;

                Vector3 topLeft = new Vector3(-minX, 0f, minZ);
                Vector3 topRight = new Vector3(minX, 0f, minZ);
                Vector3 bottomLeft = new Vector3(-minX, 0f, -minZ);
                Vector3 bottomRight = new Vector3(minX, 0f, -minZ);
                // Vertices 0-3 are the inner corners. Vertices 4-11 are those corners pushed out
                // along the edges in black.
                _verts.Add(new Vector3(-minX, 0f, minZ));//0
                _verts.Add(new Vector3(minX, 0f, minZ));//1
                _verts.Add(new Vector3(-minX, 0f, -minZ));//2
                _verts.Add(new Vector3(minX, 0f, -minZ));//3

                _verts.Add(new Vector3(-maxX, 0f, minZ));//4
                _verts.Add(new Vector3(-minX, 0f, maxZ));//5
                _verts.Add(new Vector3(minX, 0f, maxZ));//6
                _verts.Add(new Vector3(maxX, 0f, minZ));//7

                _verts.Add(new Vector3(maxX, 0f, -minZ));//8
                _verts.Add(new Vector3(minX, 0f, -maxZ));//9
                _verts.Add(new Vector3(-minX, 0f, -maxZ));//10
                _verts.Add(new Vector3(-maxX, 0f, -minZ));//11

                _colors.Add(col);
                _colors.Add(col);
                _colors.Add(col);
                _colors.Add(col);

                _colors.Add(Color.black);
                _colors.Add(Color.black);
                _colors.Add(Color.black);
                _colors.Add(Color.black);

                _colors.Add(Color.black);
                _colors.Add(Color.black);
                _colors.Add(Color.black);
                _colors.Add(Color.black);

                // Triangles 1-2 fill the inner rectangle. Triangles 3-10 are the top, right,
                // bottom and left edge strips.
                _triangles.Add(0);//1
                _triangles.Add(1);
                _triangles.Add(2);

                _triangles.Add(1);//2
                _triangles.Add(3);
                _triangles.Add(2);

                _triangles.Add(0);//3
                _triangles.Add(5);
                _triangles.Add(6);

                _triangles.Add(0);//4
                _triangles.Add(6);
                _triangles.Add(1);

                _triangles.Add(1);//5
                _triangles.Add(7);
                _triangles.Add(3);

                _triangles.Add(3);//6
                _triangles.Add(7);
                _triangles.Add(8);

                _triangles.Add(10);//7
                _triangles.Add(2);
                _triangles.Add(3);

                _triangles.Add(10);//8
                _triangles.Add(3);
                _triangles.Add(9);

                _triangles.Add(11);//9
                _triangles.Add(4);
                _triangles.Add(0);

                _triangles.Add(11);//10
                _triangles.Add(0);
                _triangles.Add(2);

                // Each corner gets a 9-step fan of 10° per step, 90° in total, with radius maxX -
                // minX = 1.5.
                Quaternion rotate = Quaternion.AngleAxis(10, Vector3.up);

                // next carries over from corner to corner, so the fans sweep -X to +Z, +Z to +X,
                // +X to -Z and then -Z to -X, matching each corner's outward quadrant.
                Vector3 next = new Vector3(minX - maxX, 0f, 0f);
                Vector3 point = topLeft;
                int mid = _verts.Count;
                _verts.Add(point);
                _colors.Add(col);
                for (int i = 0; i < 9; i++)
                {
                    int start = _verts.Count;
                    _verts.Add(point + next);
                    next = rotate * next;
                    _verts.Add(point + next);
                    _colors.Add(Color.black);
                    _colors.Add(Color.black);
                    _triangles.Add(mid);
                    _triangles.Add(start);
                    _triangles.Add(start + 1);
                }

                point = topRight;
                mid = _verts.Count;
                _verts.Add(point);
                _colors.Add(col);
                for (int i = 0; i < 9; i++)
                {
                    int start = _verts.Count;
                    _verts.Add(point + next);
                    next = rotate * next;
                    _verts.Add(point + next);
                    _colors.Add(Color.black);
                    _colors.Add(Color.black);
                    _triangles.Add(mid);
                    _triangles.Add(start);
                    _triangles.Add(start + 1);
                }

                point = bottomRight;
                mid = _verts.Count;
                _verts.Add(point);
                _colors.Add(col);
                for (int i = 0; i < 9; i++)
                {
                    int start = _verts.Count;
                    _verts.Add(point + next);
                    next = rotate * next;
                    _verts.Add(point + next);
                    _colors.Add(Color.black);
                    _colors.Add(Color.black);
                    _triangles.Add(mid);
                    _triangles.Add(start);
                    _triangles.Add(start + 1);
                }

                point = bottomLeft;
                mid = _verts.Count;
                _verts.Add(point);
                _colors.Add(col);
                for (int i = 0; i < 9; i++)
                {
                    int start = _verts.Count;
                    _verts.Add(point + next);
                    next = rotate * next;
                    _verts.Add(point + next);
                    _colors.Add(Color.black);
                    _colors.Add(Color.black);
                    _triangles.Add(mid);
                    _triangles.Add(start);
                    _triangles.Add(start + 1);
                }
            }

            // Clear runs first, so the old triangles never refer to vertex indices beyond the new,
            // possibly shorter, vertex array.
            _mesh.Clear();
            _mesh.vertices = _verts.ToArray();
            _mesh.colors32 = _colors.ToArray();
            _mesh.triangles = _triangles.ToArray();
        }
    }

    /// <summary>
    /// Width and Height scale the fog layer in cloud mode. FadeSpeed is the per-update decay that
    /// FogSpot also uses.
    /// </summary>
    const float Width = 5;
    const float Height = 8.88f;
    const float SoftEdge_outer = 1.0f;
    const float SoftEdge_inner = 0.5f;
    const float FadeSpeed = 0.75f;

    bool useCloud = false;

    RenderTexture _rTex;
    GameObject _FogMesh;
    MeshRenderer _meshRender;

    Camera _cam;
    Material _FogMat;
    Material _CloudMat;

    /// <summary>
    /// Ids of highlighted spots. While this list is non-empty, every spot's colour changes.
    /// </summary>
    List<int> _highLight = new List<int>();
    Dictionary<int, FogSpot> _actives = new Dictionary<int, FogSpot>();
    /// <summary>
    /// Deleted spots that are still fading out. Update moves them to _cache.
    /// </summary>
    List<FogSpot> _dead = new List<FogSpot>();
    Stack<FogSpot> _cache = new Stack<FogSpot>();
    /// <summary>
    /// Auto ids start at 1 and increase, and they are never checked against caller-chosen ids.
    /// </summary>
    int _nextID = 1;

    static WarFog _instance = null;
    public static WarFog Instance
    {
        get
        {
            // Init runs only after the adapter call, and it parents objects under transform.
            if (_instance == null)
            {
                _instance = new WarFog();
                MonoAdapter.CreateMonoAdapter(_instance, "WarFog", false);
                _instance.Init();
            }
            return _instance;
        }
    }

    void Init()
    {
        // create a render texture
        _rTex = new RenderTexture(1024, 1024, 0, RenderTextureFormat.R8);

        // create camera
        GameObject fogCamera = new GameObject("fogCamera");
        // The (90, 0, 0) rotation is overwritten straight away by the main camera's angles, so the
        // fog camera matches the main camera's view angle.
        fogCamera.transform.parent = transform;
        fogCamera.transform.localEulerAngles = new Vector3(90, 0, 0);
        fogCamera.transform.localEulerAngles = Global.MainCamera.transform.localEulerAngles;
        Camera cam = fogCamera.gameObject.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 4.44f;
        cam.aspect = 0.5630631f;
        cam.nearClipPlane = -100f;
        cam.farClipPlane = 100f;
        // The camera renders only the WarFog layer, cleared to black, so the texture is black
        // except where spots draw.
        cam.depth = -1f;
        cam.targetTexture = _rTex;
        cam.cullingMask = LayerMask.GetMask("WarFog");
        cam.backgroundColor = Color.black;
        cam.clearFlags = CameraClearFlags.SolidColor;
        _cam = cam;

        // create fog mesh
        _FogMat = Resources.Load("Materials/Mat_War_Fog") as Material;
        _CloudMat = Resources.Load("Materials/Mat_War_Cloud") as Material;
        _FogMesh = Object.Instantiate(Resources.Load<GameObject>("Prefabs/WarFogLayer"));
        _FogMesh.transform.parent = transform;
        _FogMesh.transform.localScale = new Vector3(SoftEdge_inner, SoftEdge_outer, 0.888f);
        _meshRender = _FogMesh.GetComponent<MeshRenderer>();
        SetFogMaterial();

        // SetFogMaterial resets localRotation, so this tilt is set after it. A later call to
        // SetFogMaterial or SetCloudMaterial sets it back to identity.
        _FogMesh.transform.localEulerAngles = new Vector3(-90.0f + Global.MainCamera.transform.localEulerAngles.x, 0, 0);
    }

    public void SetFogMaterial()
    {
        useCloud = false;
        _meshRender.sharedMaterial = _FogMat;
        // These settings change the shared material itself, so every renderer that uses it is
        // affected.
        _meshRender.sharedMaterial.mainTexture = _rTex;
        _meshRender.sharedMaterial.mainTextureScale = new Vector2(0.2f, 0.2f / 1.776f);
        _meshRender.sharedMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
        _FogMesh.transform.localRotation = Quaternion.Euler(0, 0, 0);
        _FogMesh.transform.localScale = new Vector3(SoftEdge_inner, SoftEdge_outer, 0.888f);
        _FogMesh.transform.position = Vector3.zero;
    }

    public void SetCloudMaterial()
    {
        useCloud = true;
        _meshRender.sharedMaterial = _CloudMat;
        _meshRender.sharedMaterial.mainTexture = _rTex;
        _meshRender.sharedMaterial.mainTextureScale = new Vector2(0.2f, 0.2f / 1.776f);
        _meshRender.sharedMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
        // Cloud mode scales the layer by Width and Height, while fog mode uses the soft-edge
        // scale.
        _FogMesh.transform.localScale = new Vector3(Width, SoftEdge_outer, Height);
        _FogMesh.transform.localRotation = Quaternion.Euler(0, 0, 0);
        _FogMesh.transform.position = Vector3.zero;
    }

    public void SetFogRotateDegree(float degree)
    {
        // This sets the "_roateDegree" property on whichever material is active at the time.
        _meshRender.sharedMaterial.SetFloat("_roateDegree", degree);
    }

    int NextID
    {
        // Post-increment, so successive reads return 1, 2, 3 and so on.
        get { return _nextID++; }
    }

    public bool Enable
    {
        get { return gameObject != null ? gameObject.activeSelf : false; }
        set { if (gameObject != null) gameObject.SetActive(value); }
    }

    /// <summary>
    /// Reuses a pooled spot when one exists. Otherwise it builds a new one. An id of 0 or less gets
    /// an automatic id.
    /// </summary>
    FogSpot CreateFogSpot(int id = 0)
    {
        FogSpot fogSpot = null;
        if (_cache.Count > 0)
        {
            fogSpot = _cache.Pop();
        }
        if (fogSpot == null)
        {
            fogSpot = new FogSpot();
            fogSpot.Init(this.transform);
        }

        if (id <= 0)
        {
            fogSpot._id = NextID;
        }
        else
        {
            fogSpot._id = id;
        }

        return fogSpot;
    }

    public int AddSpot(int id, Transform trans, float size, float alpha = 1f)
    {
        FogSpot fogSpot = CreateFogSpot(id);
        fogSpot._trans = trans;
        fogSpot.size = size;
        fogSpot.shape = FogSpot.ShapeType.Circle;
        fogSpot._color = new Color(alpha, alpha, alpha, alpha);
        // Restarting the fade-in makes a new or reused circle spot brighten over about 17 updates.
        fogSpot._fadeIn = 1f;
        if (_actives.ContainsKey(fogSpot._id))
        {
            // A duplicate id is logged, and Dictionary.Add then throws.
            Debug.LogError("errid:" + fogSpot._id);
        }
        _actives.Add(fogSpot._id, fogSpot);
        fogSpot._spot.SetActive(true);
        return fogSpot._id;
    }

    public int AddSpot(int id, Transform trans, float sizeX, float sizeZ, float alpha = 1f)
    {
        FogSpot fogSpot = CreateFogSpot(id);
        fogSpot._trans = trans;
        fogSpot.sizeX = sizeX;
        fogSpot.sizeZ = sizeZ;
        fogSpot.shape = FogSpot.ShapeType.Rect;
        fogSpot._color = new Color(alpha, alpha, alpha, alpha);
        _actives.Add(fogSpot._id, fogSpot);
        fogSpot._spot.SetActive(true);
        return fogSpot._id;
    }

    public void DelSpot(int id)
    {
        // An unknown id is ignored. The spot keeps rendering from _dead while it fades.
        if (_actives.ContainsKey(id))
        {
            FogSpot fogSpot = _actives[id];
            fogSpot._fadeOut = 1.0f;
            _dead.Add(fogSpot);
            _actives.Remove(id);
        }
    }

    public void ClearAllSpots()
    {
        // Only active spots are pooled at once. Spots already in _dead keep fading and are pooled
        // by Update later.
        foreach (KeyValuePair<int, FogSpot> v in _actives)
        {
            if (v.Value._spot != null)
            {
                v.Value._spot.SetActive(false);
            }
            v.Value._trans = null;
            _cache.Push(v.Value);
        }
        _actives.Clear();
    }
    
    public void OnRestartGame()
    {
        ClearAllSpots();
        // Dropping the static reference makes the next Instance access build and Init a new
        // WarFog.
        _instance = null;
    }

    public void ModifySpot(int id, Transform trans, float size)
    {
        // Only a circle's size changes here. An unknown id is ignored.
        if (_actives.ContainsKey(id))
        {
            FogSpot spot = _actives[id];
            spot._trans = trans;
            spot.size = size;
        }
    }

    public void HighLightSpot(int id)
    {
        // The id is appended even if it is already in the list. Every active spot is marked dirty
        // so its colour is recomputed on the next Update.
        _highLight.Add(id);
        foreach (KeyValuePair<int, FogSpot> v in _actives)
        {
            v.Value.dirty = true;
        }
    }

    public void ClearHighLightSpot()
    {
        _highLight.Clear();
        foreach (KeyValuePair<int, FogSpot> v in _actives)
        {
            v.Value.dirty = true;
        }
    }

    public override void Update()
    {
        foreach (KeyValuePair<int, FogSpot> v in _actives)
        {
            v.Value.Update();
        }
        // i advances only when the spot is kept, so RemoveAt does not skip the next entry.
        for (int i = 0; i < _dead.Count; )
        {
            // Each update multiplies _fadeOut by 0.75. Below 0.01, the spot is hidden, loses its
            // transform and is pooled.
            _dead[i]._fadeOut *= FadeSpeed;
            if (_dead[i]._fadeOut < 0.01f)
            {
                FogSpot spot = _dead[i];
                _dead.RemoveAt(i);
                if (spot._spot != null)
                {
                    spot._spot.SetActive(false);
                }
                if (spot._trans != null)
                {
                    spot._trans = null;
                }
                _cache.Push(spot);
            }
            else
            {
                // Updating a fading spot rebuilds its mesh at the reduced brightness and keeps it
                // following its transform.
                _dead[i].Update();
                i++;
            }
        }
    }
}
