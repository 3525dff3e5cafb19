/*
 * Lets a plain class receive Unity lifecycle callbacks through composition. CreateMonoAdapter
 * makes a new GameObject, adds a MonoAdapter and links the two both ways. The adapter then
 * forwards Start, Update, LateUpdate and OnDestroy to the virtual methods of the embodied object,
 * which subclasses override.
 */
using UnityEngine;

public class MonoEmbody
{
    //carry on the function of MonoBehaviour or Adapting the framework
    private GameObject _obj; //embody object
    public MonoEmbody()
    {

    }

    public UnityEngine.GameObject gameObject
    {

        get { return _obj; }
        set { _obj = value; }

    }
    public void Create()
    {
    }
    /// <summary>
    /// Null until a GameObject is assigned, for example by CreateMonoAdapter.
    /// </summary>
    public Transform transform
    {
        get
        {
            if (_obj != null)
            {
                return _obj.transform;
            }
            return null;
        }
    }
    public virtual void Start()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Update()
    {
    }
    
    public virtual void LateUpdate()
    {
    }

    public virtual void OnDestroy()
    {
    }


}

/// <summary>
/// Mono适配器,配合MonoEmbody进行适配,利用对应继承的方向解决没法继承的问题
/// </summary>
public class MonoAdapter : MonoBehaviour{
    private MonoEmbody _target;   
    public MonoEmbody target{ get { return _target; } set { _target = value; } }

    void Start()
    {
        // Each forward does nothing while no target is set, so the adapter has no effect before it
        // is linked.
        if (_target != null) _target.Start();                
    }
   
	void Update () {
        if (_target != null) _target.Update();               
    }
    void OnDestroy()
    {
        if (_target != null) _target.OnDestroy();       
    }
    void LateUpdate()
    {
        if (_target != null) _target.LateUpdate();       
    }
    /// <summary>
    /// 创建自适应Mono
    /// </summary>
    public static void CreateMonoAdapter(MonoEmbody me,string name,bool donotDestroy = false)
    {
        GameObject go = new GameObject(name);
        MonoAdapter ma = go.AddComponent<MonoAdapter>();

        ma.target = me;
        me.gameObject = go;

        if (donotDestroy)
        {
            // The object then survives scene loads, so its callbacks keep running across scenes.
            DontDestroyOnLoad(go);
        }
    }
}
