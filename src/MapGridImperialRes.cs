/*
 * Imperial resource tile: once the model exists, SetData shows an owner marker with the march
 * amount as text on fields held by the player's alliance.
 */
using UnityEngine;


/// <summary>
/// 帝国城资源田
/// </summary>
public class MapGridImperialRes : MapGridBase
{
    //弯弯的关联对象
    Transform resOwnerTf;
    SpriteRenderer resOwnerSp;
    TextMesh resText;
    
    public override void SetData(MapData mapData)
    {
        base.SetData(mapData);
        if (mGameObject != null)
        {
            SetResOwner();
        }
    }
    
    /// <summary>
    /// 弯弯和采集者的头像
    /// </summary>
    private void SetResOwner()
    {
        if (this.mapData != null && this.mapData.mapImperial != null)
        {
            MapImperialData impdata = this.mapData.mapImperial;
            // A type of 0 or below leaves the marker as it was.
            if (impdata.type <= 0)
            {
                return;
            }
            // The Owner child, its sprite and its text are found once and cached.
            if (resOwnerTf == null)
            {//还没找到关联对象
                resOwnerTf = mTransform.Find("Owner");
                resOwnerSp = resOwnerTf.GetComponent<SpriteRenderer>();
                resText = resOwnerTf.GetComponentInChildren<TextMesh>();
            }

            if (!DatabaseManager.PlayerDatabase.IsSameAlliance(impdata.allianceId))//不是同盟的资源
            {
                resOwnerSp.sprite = null;
                resOwnerSp.gameObject.SetActive(false);
                return;
            }

            // The marker shows only when marchAmount is positive; it uses Tex_my when the player's
            // own march collects here and Tex_mengyou otherwise.
            if (impdata.marchAmount > 0)
            {//已经建造好了,显示关联

                string iName = "Tex_mengyou";
                if (DatabaseManager.MarchDatabase.IsCollectAllianceRes(mapData.posX, mapData.posY))
                {//玩家自己的采集
                    iName = "Tex_my";
                }

                resOwnerSp.sprite = ResourceManager.Instance.GetSprite("MapRes", iName);
                resOwnerSp.sortingOrder = 1;
                resOwnerTf.forward = cameraTf.forward;//始终面面向相机
                resText.text = impdata.marchAmount.ToString();
                resOwnerSp.gameObject.SetActive(true);
            }
            else
            {
                resOwnerSp.sprite = null;
                resOwnerSp.gameObject.SetActive(false);
            }
        }
    }
}
