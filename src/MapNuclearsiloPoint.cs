/*
 * Shows one targeted map cell using a pooled marker that holds a spotted effect and a crater
 * effect, switched by the cell's state. When an update moves the state from spotted to crater, a
 * rocket is taken from the pool above the cell. Update then drops it every frame until it goes
 * below ground. At that point an explosion particle plays, the rocket goes back to the pool, and
 * the crater appears. If the resource package is not loaded, rocket creation waits for a matching
 * LoadComplete.
 */
using System;
using UnityEngine;
using slg.protocol;

public class MapNuclearsiloPoint : IMessage
{
    private const string resPackage = "MapAllianceNuclearsilo";
    private Transform container;
    private GameObject mGameObject;
    private Transform mTransform;
    private GameObject spottedGo;
    private GameObject graterGo;

    private long id;
    private PositionDTO position;
    private MapShotPointState state;

    private GameObject rocketGo;
    private Transform rocketTf;
    /// <summary>
    /// Set on a spotted-to-crater change and cleared when the rocket lands. While set, it keeps the
    /// crater hidden and allows the LoadComplete handler to act.
    /// </summary>
    private bool isAnimation = false;
    /// <summary>
    /// Deadline in DatabaseManager.SysTimeMS units. Update moves the rocket only while this lies in
    /// the future.
    /// </summary>
    private double rocketEndTime;
    private float rocketACC;
    private float startV;     // 动漫开始速度

    public MapNuclearsiloPoint(Transform container)
    {
        this.container = container;
        mGameObject = PoolManager.Instance.GetAtPool("MapNuclearsiloPoint", "MapNuclearsiloPoint", container);
        GameUtils.ResetShader(mGameObject);
        mTransform = mGameObject.transform;
        spottedGo = mTransform.Find("Eft_hedanfanwei").gameObject;
        graterGo = mTransform.Find("Eft_hedanfushe").gameObject;
        isAnimation = false;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // A load that finishes after the drop has ended is ignored.
        if (cmd == MsgCMD.LoadComplete && resPackage.Equals(data[0]) && isAnimation)
        {
            Message.Instance.Remove(MsgCMD.LoadComplete, this);
            CreateRocket();
        }
    }

    public void Update()
    {
        if (rocketEndTime > DatabaseManager.SysTimeMS)
        {
            // Each frame y drops by startV*dt; the acceleration term is multiplied by zero.
            // Example with dt=0.02: the first frame drops 0.2, then startV becomes 10.02 and
            // rocketACC becomes 1.02.
            Vector3 pos = new Vector3(rocketTf.position.x, rocketTf.position.y - (startV * Time.deltaTime + 0 * rocketACC * Time.deltaTime * Time.deltaTime), rocketTf.position.z);
            rocketTf.position = pos;
            startV = startV + rocketACC * Time.deltaTime;
            rocketACC += Time.deltaTime;

            // Landing sets rocketEndTime to 0 before ClearRocket. Later frames therefore skip the
            // block and never touch the released rocketTf.
            if (rocketTf.position.y < 0f && isAnimation)
            {
                isAnimation = false;
                rocketEndTime = 0;
                ParticleManager.Instance.Add(resPackage, "Eft_nuke", 0, mTransform, true, false);
                ClearRocket();
                graterGo.SetActive(true);
            }
        }
    }

    public void SetData(MapShotPointDTO data)
    {
        // The old state is saved before being overwritten so the spotted-to-crater change can be
        // detected. For a new instance it is the enum's default value.
        MapShotPointState lastState = state;
        id = data.id;
        position = data.postion;
        state = data.state;

        Vector3 pos = Vector3.zero;
        HexUtils.GridToWorld(position.x, position.y, out pos.x, out pos.z);
        mTransform.position = pos;

        if (state == MapShotPointState.MAP_GRID_STATE_CRATER && lastState == MapShotPointState.MAP_GRID_STATE_SPOTTED)
        {
            isAnimation = true;
            CreateRocket();
        }

        spottedGo.SetActive(state == MapShotPointState.MAP_GRID_STATE_SPOTTED);
        // During a drop the crater stays hidden; Update reveals it on landing.
        graterGo.SetActive(state == MapShotPointState.MAP_GRID_STATE_CRATER && !isAnimation);
    }

    private void CreateRocket()
    {
        if (ResourceManager.Instance.HasResource(resPackage))
        {
            // The null check stops a second rocket being created if CreateRocket runs again before
            // the first one lands.
            if (rocketGo == null)
            {
                rocketGo = PoolManager.Instance.GetAtPool(resPackage, "MapRocket", mTransform);
                GameUtils.ResetShader(rocketGo);
                rocketTf = rocketGo.transform;
                GameUtils.Reset(rocketTf);
                // Starts 15 units above the cell, turned 180 degrees around z, with its trail
                // effect on.
                GameUtils.SetLocalPosY(rocketTf, 15);
                rocketTf.localRotation = Quaternion.Euler(0f, 0f, 180f);

                GameObject tuoweiGo = rocketTf.Find("Eft_hedantuowei").gameObject;
                tuoweiGo.SetActive(true);
                HitTarget();
            }
        }
        else
        {
            LoadManager.Instance.Load(resPackage);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    /// <summary>
    /// Arms the drop: the deadline is set 10 past the current SysTimeMS, the start speed to 10 and
    /// the acceleration to 1.
    /// </summary>
    private void HitTarget()
    {
        rocketEndTime = DatabaseManager.SysTimeMS + 10;
        startV = 10f;
        rocketACC = 1;
    }

    private void ClearRocket()
    {
        if (rocketGo != null)
        {
            // References are cleared after pooling, so a later CreateRocket takes a fresh rocket.
            PoolManager.Instance.AddToPool("MapRocket", rocketGo);
            rocketGo = null;
            rocketTf = null;
        }
    }

    public void Dispose()
    {
        // The marker goes back to its pool first; then the rocket is released and any pending load
        // listener removed.
        PoolManager.Instance.AddToPool("MapNuclearsiloPoint", mGameObject);
        container = null;
        mGameObject = null;
        mTransform = null;
        spottedGo = null;
        graterGo = null;
        ClearRocket();
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
    }
} // MapNuclearsiloPoint
