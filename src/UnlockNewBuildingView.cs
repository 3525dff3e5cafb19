/*
 * Popup listing buildings that can now be constructed. Show expects a List<BuildingConfig> as the
 * first argument, sets TaskSkipShare's close-hand flag and builds one pooled UnlockBuildItem per
 * config in the grid. Choosing a building jumps to its building grid and closes the popup; tapping
 * the mask only closes it. Hide clears the flag and returns every item to the pool.
 */
using System.Collections.Generic;
using UnityEngine;


[UI(Layer = UILayer.Pupop)]
public class UnlockNewBuildingView : View
{
    private List<UnlockBuildItem> items;
    private UIScrollView scroll;
    private UIGrid grid;


    protected override void Start()
    {
        items = new List<UnlockBuildItem>();
        scroll = GetChildGO("Center/UIScrollView").GetComponent<UIScrollView>();
        grid = GetChildGO("Center/UIScrollView/UIGrid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChildGO("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Show(params object[] data)
    {
        TaskSkipShare.SetCloseHand(true);
        // A data[0] that is not a List<BuildingConfig> becomes null and ShowInfo then throws on
        // builds.Count.
        ShowInfo(data[0] as List<BuildingConfig>);
    }

    /// <summary>
    /// Clears the flag Show set, then returns every pooled row.
    /// </summary>
    protected override void Hide()
    {
        TaskSkipShare.SetCloseHand(false);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Clear();
        }
        items.Clear();
        
    }

    void ShowInfo(List<BuildingConfig> builds)
    {
        BuildingDatabase data = DatabaseManager.BuildingDatabase;
        for (int i = 0; i < builds.Count; i++)
        {
            BuildingConfig build = builds[i];
            GameObject itemObj = PoolManager.Instance.GetAtPool("View", "UnlockBuildItem", grid.transform);
            UnlockBuildItem item = new UnlockBuildItem(itemObj);
            item.SetData(build, OnClickBuild);
            items.Add(item);
        }
        // The grid is repositioned once after all rows exist, then the scroll is reset to the new
        // bounds.
        grid.Reposition();
        scroll.ResetPosition();
    }

    void OnClickBuild(eBuildingType skipBuild)
    {
        // The jump runs before the popup hides itself.
        JumpManager.Instance.Jump(JumpType.BuildingGrid, skipBuild, false);
        OnClickBack(null);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("UnlockNewBuildingView");
    }

}
