/*
 * Places one obstacle prefab on a hex cell, given a packed cell value and an obstacle config.
 * SetData unpacks the cell, then builds at once if the config's resource package is loaded.
 * Otherwise it requests the package and waits for a matching LoadComplete. The object is created
 * once per instance and reused. Clear only deactivates it and drops a pending load, so a pooled
 * instance can later take new data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MapObstacle : IMessage
{
    private Transform container;
    private GameObject mGameObject;
    private Transform mTransform;
    private MeshRenderer mRenderer;
    /// <summary>
    /// Package and prefab name taken from the config's mode; the manager also uses it as the pool
    /// key.
    /// </summary>
    public string resId;
    private int posX;
    private int posY;
    private MapObstacleConfig obstacleConfig;

    public MapObstacle(Transform container)
    {
        this.container = container;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Only the load for this instance's resId triggers building; the listener is removed
        // first.
        if (cmd == MsgCMD.LoadComplete && resId.Equals(data[0]))
        {
            Message.Instance.Remove(MsgCMD.LoadComplete, this);
            SetObstacle();
        }
    }

    public void SetData(int gridPosV, MapObstacleConfig obstacleConfig)
    {
        // Unpacks the packed cell value into posX/posY before any positioning.
        MapUtils.V2P(gridPosV, out posX, out posY);
        this.obstacleConfig = obstacleConfig;
        resId = obstacleConfig.mode;

        if (ResourceManager.Instance.HasResource(resId))
        {
            SetObstacle();
        }
        else
        {
            LoadManager.Instance.Load(resId);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    public void Clear()
    {
        Message.Instance.Remove(MsgCMD.LoadComplete, this);

        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
        }
    }

    public void Dispose()
    {
        // Clear drops any pending load listener before the object is destroyed.
        Clear();
        container = null;
        mRenderer = null;
        mTransform = null;

        if (mGameObject != null)
        {
            UnityEngine.GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }

    private void SetObstacle()
    {
        // Instantiated only on first use. Later calls only reposition, restyle and reactivate the
        // existing object.
        if (mGameObject == null)
        {
            mGameObject = ResourceManager.Instance.GetResourceGO(resId, resId);
            GameUtils.ResetShader(mGameObject);
            mTransform = mGameObject.transform;
            mTransform.parent = container;
            Transform objTf = mTransform.Find("Object");

            // The Object child may be missing, in which case mRenderer stays null.
            if (objTf != null)
            {
                mRenderer = objTf.GetComponent<MeshRenderer>();
            }
        }

        Vector3 pos = Vector3.zero;

        if (mGameObject != null)
        {
            pos.y = 0;
            HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
            mTransform.position = pos;

            if (obstacleConfig != null)
            {
                if (!string.IsNullOrEmpty(obstacleConfig.material))
                {
                    // The material is loaded from Resources under "Materials/" plus the config's
                    // material name; an empty name keeps the current material.
                    mRenderer.sharedMaterial = Resources.Load<Material>("Materials/" + obstacleConfig.material);
                }

                // The config rotation is applied as degrees around the vertical axis.
                mTransform.rotation = Quaternion.Euler(0, obstacleConfig.rotation, 0);
            }

            mGameObject.name = string.Format("Obstacle_{0}_{1}", posX, posY);
            mGameObject.SetActive(true);
        }
    }
} // MapObstacle
