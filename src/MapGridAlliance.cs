/*
 * Adds building-specific visuals to an alliance building tile after the base has placed the model
 * and alliance tag. These are the flag texture, flag prefabs on the castle flag points, a
 * construction effect, the resource owner marker, nuclear silo logic and a one-time build sound.
 * They run only once the model exists, so after an asynchronous load the first pass comes through
 * CheckData. Update ticks the silo logic before the base moves the labels, and Clear disposes that
 * logic before the base releases pooled labels. Child transforms and pooled flag entities are
 * looked up once and then cached.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 联盟建筑
/// </summary>
public class MapGridAlliance : MapGridBase
{
    GameObject hpObj;
    Transform hpTf;
    UISprite hpSp;
    /// <summary>
    /// Children of the model whose names contain "Flag", collected on the first SetFlag for
    /// non-flag buildings; flagEntities holds the prefab spawned under each of them.
    /// </summary>
    List<Transform> flagParents;
    List<PrefabEntity> flagEntities;

    FlagWave flagWave;
    //弯弯的关联对象
    Transform resOwnerTf;
    SpriteRenderer resOwnerSp;
    TextMesh resText;

    /// <summary>
    /// Id of the last flag texture applied; -1 makes the first SetFlag load a texture.
    /// </summary>
    private int flagId = -1;

    MapNuclearsiloBuildingLogic nuclearsiloLogic;

    private static Vector3 hpOffset = new Vector3(0f, 0f, 1f);

    public override void SetData(MapData mapData)
    {
        base.SetData(mapData);
        if (mGameObject != null)
        {
            SetFlag();
            SetResOwner();
            SetBuildEft();     
            SetNuclearSilo();
            SetBuildSound();
        }
    }

    public override void Update(bool isShow)
    {
        // The silo logic is ticked first, then the base positions or hides the labels.
        if (nuclearsiloLogic != null)
        {
            nuclearsiloLogic.Update();
        }
        base.Update(isShow);
    }

    public override void Clear()
    {
        // Disposed before the base clears its data, so the logic stops acting on a recycled tile.
        if(nuclearsiloLogic!=null)
        {
            nuclearsiloLogic.Dispose();
            nuclearsiloLogic = null;
        }

        base.Clear();
    }

    /// <summary>
    /// 设置名称
    /// </summary>
    protected override void SetName(string prefab)
    {
        // mapData.mapAlliance.Name 渲染之前处理了
    }

    private void SetHp()
    {

    }

    private void RemoveHp()
    {

    }

    private void SetHpPos(bool isShow)
    {
    }


    void SetFlag()
    {
        MapAllianceData allianceData = mapData.mapAlliance;
        //旗帜
        if (allianceData.type == AllianceBuildType.AllianceBuildingFlag)
        {
            // FlagWave is searched only while still unset, and its texture is swapped only when
            // flagId changes, so repeated SetData calls do not reload it.
            if(flagWave==null)
            {
                flagWave = mTransform.GetComponentInChildren<FlagWave>();
            }

            if(flagWave!=null && flagId!=allianceData.flagId)
            {
                flagId = allianceData.flagId;
                flagWave.SetFlag(ResourceManager.Instance.GetABResource("MapAllianceFlagTex", string.Format("Tex_AllianceFlag{0}", flagId)) as Texture2D);
            }
        }
        else
        {
            if(flagParents==null)
            {
                flagParents = new List<Transform>();

                // Starts at child 1, so the first child is never treated as a flag point.
                for (int i = 1, cnt = mTransform.childCount; i < cnt; i++)
                {
                    Transform tmpTf = mTransform.GetChild(i);
                    if (tmpTf.name.Contains("Flag"))
                    {
                        flagParents.Add(tmpTf);
                    }
                }
            }

            // Flags spawn once per helper; later SetData calls reuse the entities already in the
            // list.
            if(flagParents!=null && flagEntities==null)
            {
                flagEntities = new List<PrefabEntity>();

                foreach(var item in flagParents)
                {
                    PrefabEntity objData = PrefabManager.Instance.Add("MapCastleFlag", "MapCastleFlag", item, PrefabCallback);
                    flagEntities.Add(objData);
                    // PrefabCallback is also invoked right after Add, and it skips entities whose
                    // GameObject is not present.
                    PrefabCallback(objData);
                }
                
            }
        }
     

    }

    void SetBuildEft()
    {
        MapAllianceData allianceData = mapData.mapAlliance;
        if (mTransform != null
            && allianceData != null
            && allianceData.type == AllianceBuildType.AllianceBuildingBase)
        {
            // Without this effect child the building is left unchanged.
            Transform childTf = mTransform.Find("Eft_jianzaoyan");
            if (childTf == null)
            {
                return;
            }


            // Shown when availableLv is 0 or one below level: for level 3, availableLv 2 shows it
            // and availableLv 3 hides it.
            if (allianceData.availableLv == allianceData.level - 1 || allianceData.availableLv == 0)
            {
                childTf.gameObject.SetActive(true);
            }
            else
            {
                childTf.gameObject.SetActive(false);
            }
        }
    }

    void callback()
    {
        // Passed to PlaySound in SetBuildSound; it plays the same sound id again with default
        // arguments.
        SoundManager.Instance.PlaySound(350);
    }

    void SetBuildSound()
    {
        MapAllianceData allianceData = mapData.mapAlliance;
        if (mTransform != null && allianceData != null)
        {
            // Same level rule as SetBuildEft. beenSound is kept on the data object, so the sound
            // plays once per data object rather than once per SetData call.
            if (allianceData.availableLv == allianceData.level - 1 || allianceData.availableLv == 0)
            {
                if (!allianceData.beenSound)
                {
                    SoundManager.Instance.PlaySound(350, false, callback);
                    allianceData.beenSound = true;
                }
            }
        }
    }

    /// <summary>
    /// 弯弯和采集者的头像
    /// </summary>
    private void SetResOwner()
    {
        MapAllianceData allianceData = mapData.mapAlliance;

        // Only resource buildings with a nonzero availableLv get the owner marker.
        if (allianceData == null || allianceData.type != AllianceBuildType.AllianceBuildingRes || allianceData.availableLv == 0)
        {
            return;
        }

        // The Owner child, its sprite and its text are looked up once and cached for later calls.
        if (resOwnerTf == null)
        {//还没找到关联对象
            resOwnerTf = mTransform.Find("Owner");

            resOwnerSp = resOwnerTf.GetComponent<SpriteRenderer>();

            resText = resOwnerTf.GetComponentInChildren<TextMesh>();
        }

        if (resOwnerTf == null || resOwnerSp == null)
        {
            GameUtils.LogError("resOwnerTf == null");
            return;
        }

        // Buildings of other alliances hide the marker and clear its sprite.
        if (!DatabaseManager.PlayerDatabase.IsSameAlliance(allianceData.allianceId))//不是同盟的资源
        {
            resOwnerSp.sprite = null;
            resOwnerSp.gameObject.SetActive(false);
            return;
        }

        if (allianceData.buildState == AllianceBuildState.None)
        {//已经建造好了,显示关联

            string iName = "Tex_mengyou";
            // The player's own collecting march selects Tex_my, otherwise Tex_mengyou is used; the
            // text shows volumeNow.
            if (DatabaseManager.MarchDatabase.IsCollectAllianceRes(mapData.posX, mapData.posY))
            {//玩家自己的采集
                iName = "Tex_my";
            }

            resOwnerSp.sprite = ResourceManager.Instance.GetSprite("MapRes", iName);
            resOwnerSp.sortingOrder = 1;
            resOwnerTf.forward = cameraTf.forward;//始终面面向相机
            resText.text = allianceData.volumeNow.ToString();
            resOwnerSp.gameObject.SetActive(true);
        }
        else
        {
            resOwnerSp.sprite = null;
            resOwnerSp.gameObject.SetActive(false);
        }
    }

    private void SetNuclearSilo()
    {
        MapAllianceData allianceData = mapData.mapAlliance;
        // Only nuclear silo buildings with a nonzero availableLv get silo logic.
        if (allianceData == null
            || allianceData.type != AllianceBuildType.AllianceBuildingNuclearSilo
            || allianceData.availableLv == 0)
        {
            return;
        }

        // Created once per helper and fed the latest position and silo state on every SetData;
        // Clear disposes it.
        if (nuclearsiloLogic == null)
        {
            nuclearsiloLogic = new MapNuclearsiloBuildingLogic(mGameObject.transform);
        }
        nuclearsiloLogic.SetData(mapData.posX, mapData.posY, allianceData.nuclearSiloState, allianceData.nuclearSiloStartTime, allianceData.nuclearSiloEndTime);
    }

    private void PrefabCallback(PrefabEntity data)
    {
        if (data != null && data.gameObject != null)
        {
            UnitObjRender render = data.gameObject.GetComponent<UnitObjRender>();
            if (render != null && mapData != null && mapData.mapAlliance != null)
            {
                // The flag render gets true when the building's alliance matches the player's
                // alliance.
                render.SetRender(mapData.mapAlliance.allianceId == DatabaseManager.PlayerDatabase.Player.allianceId);
            }
        }
    }
}
