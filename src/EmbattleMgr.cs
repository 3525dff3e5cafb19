/*
 * Manages the pre-battle placement board, where army, hero and mech formations are put on a grid
 * of cells with x in [xPosMin, xPosMax) and y in [0, yPosMax). Each placed formation is an
 * EmbattleData kept in embattleDataDic under its anchor cell value, and the cells it covers are
 * found through its posVList. Placement starts from messages (random, confirmed or row-based),
 * from scene clicks and drags, or from a card dragged out of the UI. A drag shows a temporary copy
 * (curDragData) that is checked for overlap and bounds and then either replaces the source or is
 * discarded. Restraint, hero power and HP info are recomputed after each change, and BattleStart
 * ends the phase and unregisters every message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EmbattleMgr : IMessage
{
  /// <summary>
  /// Owns the tile highlighting: placement outlines, out-of-bounds cells and overlap cells.
  /// </summary>
  private EmbattleUIMgr embattleUIMgr;
  /// <summary>
  /// OnUpdate and OnLaterUpdate do nothing while this is false, so it must be cleared before
  /// Dispose nulls the dictionary.
  /// </summary>
  public bool isEmbattled;
  public Transform embattleContainer;
  private int xPosMin;
  private int yPosMin;
  /// <summary>
  /// The constructor always overwrites this default.
  /// </summary>
  private int xPosMax = 20;
  private int yPosMax = 16;
  /// <summary>
  /// Keyed by each formation's anchor cell (placeGridV); a formation's other cells live only in its
  /// posVList, so finding what covers a cell needs the linear scan in CheckHaveFormation.
  /// </summary>
  private Dictionary<int, EmbattleData> embattleDataDic;
  /// <summary>
  /// True while a scene drag or a UI card drag is moving a placed formation.
  /// </summary>
  private bool isDragFormation;
  /// <summary>
  /// Anchor of the dragged formation at press time; pointer movement in cells is added to it.
  /// </summary>
  private int drogStartPv;
  /// <summary>
  /// Last anchor the ghost was shown at, used to skip work while the pointer stays in the same
  /// cell.
  /// </summary>
  private int curdrogPv;
  /// <summary>
  /// World x/z of the pointer at press time, not a cell value.
  /// </summary>
  private Vector2 drogStartPosPv;
  /// <summary>
  /// Temporary copy that follows the pointer; it is never stored in embattleDataDic.
  /// </summary>
  private EmbattleData curDragData;
  private EmbattleData curChoosedData;
  /// <summary>
  /// Set by ShowDragChangedFormation when the ghost overlaps another placed formation.
  /// </summary>
  private bool haveSameArea;
  /// <summary>
  /// Set by CheckFormationOutPosition when any ghost cell lies outside the board.
  /// </summary>
  private bool haveWrongPosition;
  /// <summary>
  /// True from the moment a card drag starts in the UI until the pointer is released.
  /// </summary>
  private bool isInUIDraging;
  /// <summary>
  /// True only until the first scene Move after a card drag starts; that Move places the card on
  /// the board.
  /// </summary>
  private bool isUIDragStarted;
  private EmbattleData dragUIData;
  private SceneController sceneCtrl;
  private Vector2 screenCenter;
  private Rect rect;
  /// <summary>
  /// Per-frame camera offset used for edge scrolling; its length is exceedMoveSpeed.
  /// </summary>
  private Vector3 exceedDir;
  private const float exceedMoveSpeed = 1.5f;
  private bool inDragingCouldMove;
  /// <summary>
  /// Cells where the ghost overlaps other formations; HaveSameArea fills it and it is cleared
  /// before each recomputation.
  /// </summary>
  private List<int> allSameIds = new List<int>();
  /// <summary>
  /// -1 means row placement is off; otherwise the row that AddOneRowArmy fills.
  /// </summary>
  private int setRow = -1;
  /// <summary>
  /// Next x at which AddOneRowArmy starts searching; it moves right by each placed width.
  /// </summary>
  private int setPosX;
  /// <summary>
  /// Enemy army types; while this is null or empty, restraint info is not updated.
  /// </summary>
  private List<int> rightTeamArmyTypes;

  public List<int> RightTeamArmyTypes
  {
    set
    {
      this.rightTeamArmyTypes = value;
    }
  }

  public EmbattleMgr(int xPosMin, int xPosMax)
  {
    this.xPosMin = xPosMin;
    this.xPosMax = xPosMax;
  }

  /// <summary>
  /// Must run before any other member, since it creates the UI manager and the dictionary and
  /// registers every message handled in RecvMsg.
  /// </summary>
  public void Init(Transform selfContainer, SceneController ctrl)
  {
    this.embattleUIMgr = new EmbattleUIMgr();
    this.embattleUIMgr.Init(selfContainer, this.xPosMin, this.xPosMax, this.yPosMax);
    this.embattleContainer = selfContainer;
    this.embattleDataDic = new Dictionary<int, EmbattleData>();
    this.sceneCtrl = ctrl;
    this.setRow = -1;
    // Inner area inset 100 px on each side; dragging outside it scrolls the camera. Screen size is
    // read once here.
    this.rect = new Rect(100f, 100f, Screen.width - 200, Screen.height - 200);
    this.screenCenter = new Vector2(Screen.width >> 1, Screen.height >> 1);
    Message.Instance.Add(MsgCMD.AddRandomEmbattleData, this);
    Message.Instance.Add(MsgCMD.AddConfirmEmbattleData, this);
    Message.Instance.Add(MsgCMD.SetEmbattleRow, this);
    Message.Instance.Add(MsgCMD.AddRowEmbattleData, this);
    Message.Instance.Add(MsgCMD.RecallEmbattleData, this);
    Message.Instance.Add(MsgCMD.StartFight, this);
    Message.Instance.Add(MsgCMD.CleaAllFormation, this);
    Message.Instance.Add(MsgCMD.DragCardState, this);
    Message.Instance.Add(BattleMsgCMD.BattleStart, this);
  }

  public void OpenEmbattle()
  {
    this.isEmbattled = true;
  }

  /// <summary>
  /// Called each frame; applies edge scrolling and then updates the placed formations and the
  /// ghost. The ghost needs its own call because it is not in the dictionary.
  /// </summary>
  public void OnUpdate()
  {
    if (!this.isEmbattled)
      return;
    if (this.inDragingCouldMove)
    {
      Vector3 point = this.sceneCtrl.Point + this.exceedDir;
      this.sceneCtrl.Point = point;
      this.sceneCtrl.SetCameraPosition(false);
    }
    foreach (EmbattleData embattleData in this.embattleDataDic.Values)
      embattleData.OnUpdate();
    if (this.curDragData == null)
      return;
    this.curDragData.OnUpdate();
  }

  /// <summary>
  /// Returns each distinct armyType among placed Army entries, in dictionary order; heroes and
  /// mechs are skipped.
  /// </summary>
  public List<int> GetLeftTeamArmyTypes()
  {
    List<int> intList = new List<int>();
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        EmbattleData current = enumerator.Current;
        if (current.type == eUnitType.Army && !intList.Contains(current.armyType))
          intList.Add(current.armyType);
      }
    }
    return intList;
  }

  /// <summary>
  /// Sums count per armyType over placed Army entries; for example two entries of type 3 with
  /// counts 10 and 5 give {3: 15}.
  /// </summary>
  public Dictionary<int, int> GetLeftTeamArmyNumsByType()
  {
    Dictionary<int, int> dictionary = new Dictionary<int, int>();
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        EmbattleData current = enumerator.Current;
        if (current.type == eUnitType.Army)
        {
          if (!dictionary.ContainsKey(current.armyType))
            dictionary[current.armyType] = current.count;
          else
            dictionary[current.armyType] += current.count;
        }
      }
    }
    return dictionary;
  }

  public void OnLaterUpdate()
  {
    if (!this.isEmbattled)
      return;
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
        enumerator.Current.OnLaterUpdate();
    }
  }

  /// <summary>
  /// Sends the whole placement dictionary to the battle request only if at least one formation is
  /// placed; otherwise it reports failure with a localized message.
  /// </summary>
  private void StartFight()
  {
    if (this.embattleDataDic.Count > 0)
      DatabaseManager.BattleDatabase.TestBattleStartRequest(this.embattleDataDic);
    else
      Message.Instance.Send(MsgCMD.StartFightResoult, false, LanguageManager.Instance.GetLanguage("NotChooseBattlePostion"));
  }

  /// <summary>
  /// Bounds are half-open: with xPosMax 20 and yPosMax 16, cell (20, 5) or (3, 16) is flagged and
  /// marked. The flag is only reset by CheckFormationOutPosition.
  /// </summary>
  private void CheckOutPosition(int x, int y, int pv)
  {
    if (x >= this.xPosMin && x < this.xPosMax && (y >= 0 && y < this.yPosMax))
      return;
    this.haveWrongPosition = true;
    this.embattleUIMgr.AddOutPosition(x, y, pv);
  }

  /// <summary>
  /// Starts from a column that centers the formation, e.g. xPosMin 0, xPosMax 20, width 4 gives
  /// startX 8. It tries the preferred row and each higher row that still fits the height, then rows
  /// below the preferred one going down, and returns the first free anchor or -1.
  /// </summary>
  private int GetCouldUsePos(int width, int height, int row)
  {
    int startX = (this.xPosMax - this.xPosMin) / 2 + this.xPosMin - width / 2;
    int pos = -1;
    for (int y = row; y < this.yPosMax - height + 1; ++y)
    {
      pos = this.FindByRow(startX, y, width, height);
      if (pos != -1)
        return pos;
    }
    for (int y = row - 1; y >= 0; --y)
    {
      pos = this.FindByRow(startX, y, width, height);
      if (pos != -1)
        return pos;
    }
    return pos;
  }

  /// <summary>
  /// Looks for a free anchor in one row, testing columns alternately around startX: offsets 0, -1,
  /// +1, -2, +2 and so on. The row bounds are left to the callers.
  /// </summary>
  private int FindByRow(int startX, int startY, int width, int height)
  {
    int step = 0;
    int offset = 0;
    bool reachedLeft = false;
    bool reachedRight = false;
    bool blocked = false;
    // minBlockedX and maxBlockedX bound the span of columns already known to hit a placed cell, so
    // anchors strictly inside it are skipped without a scan.
    int minBlockedX = startX;
    int maxBlockedX = startX;
    // The scan stops only once both edges are reached, so columns on the far side of startX are
    // still tried after the near edge has been passed.
    while (!reachedLeft || !reachedRight)
    {
      // step 0,1,2,3,4 gives offset 0,-1,1,-2,2.
      offset = step % 2 == 0 ? step / 2 : -(step / 2 + 1);
      int x = startX + offset;
      ++step;
      if (x < this.xPosMin)
      {
        reachedLeft = true;
      }
      else
      {
        // The right limit keeps the whole width inside xPosMax; for width 4 and xPosMax 20 the
        // last anchor is 16.
        if (x <= this.xPosMax - width)
        {
          // Example with startX 8, width 4 and an occupied cell at column 9: testing 8 sets the
          // span to 5..10, so 7 and 9 are skipped (their cells would include 9), while 10 and 5
          // are tested.
          if (x >= maxBlockedX || x <= minBlockedX)
          {
            for (int gridX = x; gridX < x + width; ++gridX)
            {
              for (int gridY = startY; gridY < startY + height; ++gridY)
              {
                if (this.CheckHaveFormation(gridX, gridY) != null)
                {
                  blocked = true;
                  if (gridX + 1 > maxBlockedX)
                    maxBlockedX = gridX + 1;
                  if (gridX - width < minBlockedX)
                    minBlockedX = gridX - width;
                }
              }
              // Stops at the first occupied column, so the span grows from that column only.
              if (blocked)
                break;
            }
            if (!blocked)
              return SBattleGridUtils.P2V(x, startY);
            blocked = false;
          }
        }
        else
          reachedRight = true;
      }
    }
    return -1;
  }

  /// <summary>
  /// Marks the entry as Recall and redraws it so its tiles are cleared before it leaves the
  /// dictionary. An unknown anchor only triggers the info refresh.
  /// </summary>
  public void RecallOneRadomArmy(int placeGridV, bool isClear = true)
  {
    this.setRow = -1;
    EmbattleData data;
    if (this.embattleDataDic.TryGetValue(placeGridV, out data))
    {
      data.SetChooseType(FormationChooseType.Recall);
      this.ShowFormation(data);
      this.embattleDataDic.Remove(data.placeGridV);
      if (isClear)
        data = null;
    }
    this.SetArmyRestraintInfoAndHeroPower();
  }

  /// <summary>
  /// Gathers the distinct hero config ids among placed formations that have models, then passes
  /// that id array to every such hero and mech entry.
  /// </summary>
  private void SetHps()
  {
    List<int> heroIdList = new List<int>();
    List<EmbattleData> hpDataList = new List<EmbattleData>();
    List<EmbattleData> allDataList = new List<EmbattleData>(embattleDataDic.Values);
    if (this.curChoosedData != null && !allDataList.Contains(this.curChoosedData))
      allDataList.Add(this.curChoosedData);
    if (this.curDragData != null && !allDataList.Contains(this.curDragData))
      allDataList.Add(this.curDragData);
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        EmbattleData current = enumerator.Current;
        if (current.models.Count > 0)
        {
          if (current.type == eUnitType.Hero)
          {
            if (!heroIdList.Contains(current.configId))
              heroIdList.Add(current.configId);
            hpDataList.Add(current);
          }
          else if (current.type == eUnitType.Mech)
            hpDataList.Add(current);
        }
      }
    }
    using (List<EmbattleData>.Enumerator enumerator = hpDataList.GetEnumerator())
    {
      while (enumerator.MoveNext())
        enumerator.Current.SetHp(heroIdList.ToArray());
    }
  }

  /// <summary>
  /// Resets the UI placement state, then clears models and data.
  /// </summary>
  public void CleaAllFormation()
  {
    this.embattleUIMgr.ResetPlace();
    this.ClearFormationData();
  }

  /// <summary>
  /// Finds the first row, from row upward and then downward, where FindByRow finds room starting
  /// from column 0, and stores it in setRow for AddOneRowArmy. It also records in BattleDatabase
  /// whether such a row exists.
  /// </summary>
  private void SetCouldUseRow(int width, int height, int row)
  {
    int startX = 0;
    // Centers the first row placement; e.g. xPosMax 20 and width 4 give 8.
    this.setPosX = (this.xPosMax - width) / 2;
    for (int curRow = row; curRow < this.yPosMax - height + 1; ++curRow)
    {
      if (this.FindByRow(startX, curRow, width, height) != -1)
      {
        this.setRow = curRow;
        DatabaseManager.BattleDatabase.isEmbattleShowRowUsable = true;
        return;
      }
    }
    for (int curRow = row - 1; curRow >= 0; --curRow)
    {
      if (this.FindByRow(startX, curRow, width, height) != -1)
      {
        this.setRow = curRow;
        DatabaseManager.BattleDatabase.isEmbattleShowRowUsable = true;
        return;
      }
    }
    DatabaseManager.BattleDatabase.isEmbattleShowRowUsable = false;
    this.setRow = -1;
  }

  /// <summary>
  /// In row mode, places armies one after another along setRow from setPosX; other unit types, or
  /// no row set, fall back to random placement.
  /// </summary>
  public void AddOneRowArmy(bool isShowTip, eUnitType dataType, int configId, int formationId, int count, int level, int color, object temps)
  {
    if (dataType != eUnitType.Army || this.setRow < 0)
    {
      this.setRow = -1;
      this.AddOneRadomArmy(isShowTip, dataType, configId, formationId, count, level, color, temps);
    }
    else
    {
      // grid[0] is the formation width and grid[1] its height, as in AddOneRadomArmy.
      int[] grid = BattleConfigStore.Instance.GetFormationConfig(formationId, BattleConfigStore.Instance.GetArmyConfig(configId).maxNum)?.grid;
      if (grid == null)
        return;
      int pv = this.FindByRow(this.setPosX, this.setRow, grid[0], grid[1]);
      if (pv != -1)
        this.AddOneArmy(dataType, configId, formationId, count, pv, level, color, temps, true);
      else
        this.setRow = -1;
      // Moves right even when placement failed, so the next army starts after this one's width.
      this.setPosX += grid[0];
    }
  }

  /// <summary>
  /// Gets the preferred row and unit count from the unit's config (defaults: count 1, row 0), finds
  /// the formation footprint, and places it at the first free anchor from GetCouldUsePos.
  /// </summary>
  public void AddOneRadomArmy(bool isShowTip, eUnitType dataType, int configId, int formationId, int count, int level, int color, object temps)
  {
    this.setRow = -1;
    int num = 1;
    int row = 0;
    if (dataType == eUnitType.Hero)
    {
      HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(configId);
      if (heroConfig != null)
        row = heroConfig.row;
    }
    else if (dataType == eUnitType.Army)
    {
      ArmyConfig armyConfig = BattleConfigStore.Instance.GetArmyConfig(configId);
      if (armyConfig != null)
      {
        num = armyConfig.maxNum;
        row = armyConfig.row;
      }
    }
    else if (dataType == eUnitType.Mech)
    {
      MechConfig mechConfig = BattleConfigStore.Instance.GetMechConfig(configId);
      if (mechConfig != null)
        row = mechConfig.row;
    }
    FormationConfig formationConfig = BattleConfigStore.Instance.GetFormationConfig(formationId, num);
    if (formationConfig != null)
    {
      int[] grid = formationConfig.grid;
      int couldUsePos = this.GetCouldUsePos(grid[0], grid[1], row);
      if (couldUsePos != -1)
      {
        // The chosen anchor is published to BattleDatabase before the entry is created.
        DatabaseManager.BattleDatabase.embattleShowRandomPv = couldUsePos;
        this.AddOneArmy(dataType, configId, formationId, count, couldUsePos, level, color, temps, true);
      }
      else
      {
        // With no room, the tip is shown only when isShowTip is set.
        if (!isShowTip)
          return;
        UIHelper.Tip(LuaUtils.GetLanguage("ChooseBattlePostionNotFound"), false);
      }
    }
    else
      GameUtils.LogError("获取阵型配置表有误，id = " + formationId);
  }

  /// <summary>
  /// Creates and selects a new entry at gridPosPV. Only an identical anchor is rejected here;
  /// overlap with other cells is not checked, so callers must pick a free or validated anchor.
  /// </summary>
  public void AddOneArmy(eUnitType type, int configId, int formationId, int count, int gridPosPV, int level, int color, object temps, bool showEft)
  {
    if (this.embattleDataDic.ContainsKey(gridPosPV))
      return;
    EmbattleData embattleData = new EmbattleData();
    embattleData.SetFormation(type, configId, formationId, gridPosPV, count, level, color, temps);
    embattleData.SetModel(this.embattleContainer, showEft);
    this.embattleDataDic.Add(gridPosPV, embattleData);
    Message.Instance.Send(MsgCMD.AddEmbattleDataResoult, true, embattleData);
    this.curChoosedData = embattleData;
    // Selects the new entry and marks every other entry as OtherChoosed.
    this.ChooseFormation(this.curChoosedData, true);
    Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, true);
    this.SetArmyRestraintInfoAndHeroPower();
    this.SetHps();
  }

  /// <summary>
  /// Returns the first formation whose posVList contains the cell, or null; the cost grows with the
  /// number and size of formations.
  /// </summary>
  private EmbattleData CheckHaveFormation(int posX, int posY)
  {
    int key = SBattleGridUtils.P2V(posX, posY);
    foreach (KeyValuePair<int, EmbattleData> embattleData in this.embattleDataDic)
    {
      if (embattleData.Value.posVList.Contains(key))
        return embattleData.Value;
    }
    return null;
  }

  /// <summary>
  /// Turns chooseType into the three flags for ShowFormationData; for example Recall passes all
  /// false and CurChoosed passes true, true, false. Info and HP are refreshed only when the UI
  /// manager reports a change.
  /// </summary>
  private void ShowFormation(EmbattleData data)
  {
    bool isUpdate = false;
    switch (data.chooseType)
    {
      case FormationChooseType.Recall:
        isUpdate = this.embattleUIMgr.ShowFormationData(data, false, false, false);
        break;
      case FormationChooseType.None:
        isUpdate = this.embattleUIMgr.ShowFormationData(data, false, true, false);
        break;
      case FormationChooseType.CurChoosed:
        isUpdate = this.embattleUIMgr.ShowFormationData(data, true, true, false);
        break;
      case FormationChooseType.OtherChoosed:
        isUpdate = this.embattleUIMgr.ShowFormationData(data, false, true, true);
        break;
    }
    if (!isUpdate)
      return;
    this.SetArmyRestraintInfoAndHeroPower();
    this.SetHps();
  }

  /// <summary>
  /// Recomputes overlap between the ghost and every placed entry except the selected source, whose
  /// cells the ghost would otherwise always overlap, and then rechecks the ghost's bounds.
  /// </summary>
  private void ShowDragChangedFormation(EmbattleData data)
  {
    // Removes the old overlap highlight before the list is rebuilt.
    this.embattleUIMgr.SetSamePosition(false, this.allSameIds);
    this.allSameIds.Clear();
    this.haveSameArea = false;
    foreach (KeyValuePair<int, EmbattleData> embattleData in this.embattleDataDic)
    {
      if (embattleData.Value != curChoosedData)
      {
        int pvId;
        bool haveSameArea;
        this.HaveSameArea(data, embattleData.Value, out haveSameArea, out pvId);
        this.ShowFormation(embattleData.Value);
        if (haveSameArea && !this.haveSameArea)
          this.haveSameArea = haveSameArea;
      }
    }
    this.CheckFormationOutPosition(data);
  }

  private void CheckFormationOutPosition(EmbattleData data)
  {
    this.haveWrongPosition = false;
    this.embattleUIMgr.ResetOutPosition();
    int x;
    int y;
    for (int index = 0; index < data.posVList.Count; ++index)
    {
      SBattleGridUtils.V2P(data.posVList[index], out x, out y);
      this.CheckOutPosition(x, y, data.posVList[index]);
    }
  }

  /// <summary>
  /// Adds each cell shared by the two formations to allSameIds, once per cell. Because the list
  /// builds up over calls, haveSameArea reports any overlap found so far, not only for this pair.
  /// </summary>
  private void HaveSameArea(EmbattleData data1, EmbattleData data2, out bool haveSameArea, out int pvId)
  {
    for (int index1 = 0; index1 < data1.posVList.Count; ++index1)
    {
      for (int index2 = 0; index2 < data2.posVList.Count; ++index2)
      {
        if (data1.posVList[index1] == data2.posVList[index2] && !this.allSameIds.Contains(data2.posVList[index2]))
          this.allSameIds.Add(data2.posVList[index2]);
      }
    }
    haveSameArea = this.allSameIds.Count != 0;
    pvId = data2.placeGridV;
  }

  /// <summary>
  /// Converts the press point and the current point to cells and adds their difference to the start
  /// anchor. Example: start anchor (5,3), hand moving from cell (7,4) to (9,4) gives delta (2,0)
  /// and new anchor (7,3).
  /// </summary>
  private void GetPositionByHand(float posX, float posY, out int addX, out int addY, out int pv)
  {
    int startX;
    int startY;
    SBattleGridUtils.V2P(this.drogStartPv, out startX, out startY);
    int startHandX;
    int startHandY;
    CBattleGridUtils.PosToPlaceGrid(this.drogStartPosPv.x, this.drogStartPosPv.y, out startHandX, out startHandY);
    int curHandX;
    int curHandY;
    CBattleGridUtils.PosToPlaceGrid(posX, posY, out curHandX, out curHandY);
    int deltaX = curHandX - startHandX;
    int deltaY = curHandY - startHandY;
    int newX = startX + deltaX;
    int newY = startY + deltaY;
    addX = deltaX;
    addY = deltaY;
    pv = SBattleGridUtils.P2V(newX, newY);
  }

  /// <summary>
  /// Runs on each drag move and once at release. It moves the ghost to the pointer's cell and, at
  /// release, either commits the move through DragEndCorrect or discards the ghost and restores or
  /// recalls the source.
  /// </summary>
  private void ShowDragFormation(float posX, float posY, bool isDragEnd)
  {
    if (this.curChoosedData == null)
      return;
    int addX;
    int addY;
    int pv;
    this.GetPositionByHand(posX, posY, out addX, out addY, out pv);
    // Skips work while the pointer stays in the same cell, except during a UI drag or at release.
    if (this.curdrogPv == pv && !this.isInUIDraging && !isDragEnd)
      return;
    // Pointer back at the source's own anchor, i.e. zero delta.
    if (this.curChoosedData.placeGridV == pv)
    {
      if (!isDragEnd || this.isInUIDraging && !isDragEnd)
        this.OnDragging(pv, posX, posY);
      if (this.curDragData != null && isDragEnd)
      {
        this.curDragData.SetChooseType(FormationChooseType.Recall);
        this.ShowFormation(this.curDragData);
        this.curDragData = null;
        // These flags can still be set here after a UI card drag; then the card just placed is
        // withdrawn rather than kept on an invalid spot.
        if (this.haveWrongPosition || this.haveSameArea)
        {
          Message.Instance.Send(MsgCMD.RecallEmbattleDataToLua, curChoosedData);
          this.RecallOneRadomArmy(this.curChoosedData.placeGridV, false);
          this.embattleUIMgr.ResetOutPosition();
          if (this.curChoosedData != null)
          {
            Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, false);
            this.ChooseFormation(this.curChoosedData, false);
          }
          UIHelper.Tip(LanguageManager.Instance.GetLanguage("ChooseBattlePostionWrong"), false);
          Message.Instance.Send(MsgCMD.AddEmbattleDataResoult, false);
        }
        else
        {
          this.ChooseFormation(this.curChoosedData, true);
          Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, true);
        }
      }
    }
    // Zero movement ends here, since the case above already handled it.
    if (addX == 0 && addY == 0)
      return;
    if (!isDragEnd)
    {
      this.OnDragging(pv, posX, posY);
    }
    else
    {
      if (this.curDragData == null)
        return;
      // Moves the ghost to the release cell first, so the overlap and bounds flags describe the
      // final position.
      if (this.curDragData.placeGridV != pv)
        this.OnDragging(pv, posX, posY);
      bool flag = true;
      if (this.allSameIds.Count != 0)
      {
        this.embattleUIMgr.SetSamePosition(false, this.allSameIds);
        this.allSameIds.Clear();
        flag = false;
      }
      if (this.haveWrongPosition)
      {
        this.embattleUIMgr.ResetOutPosition();
        flag = false;
      }
      if (this.isInUIDraging)
      {
        if (this.haveWrongPosition || this.haveSameArea)
          flag = false;
      }
      // flag stays true only when the ghost neither overlaps nor leaves the board.
      if (flag)
      {
        this.DragEndCorrect(pv);
      }
      else
      {
        this.curDragData.SetChooseType(FormationChooseType.Recall);
        this.ShowFormation(this.curDragData);
        // A scene drag puts the source back as selected at its old spot; a UI drag removes the
        // card it placed, because it has no valid spot.
        if (!this.isInUIDraging)
        {
          this.ChooseFormation(this.curChoosedData, true);
        }
        else
        {
          Message.Instance.Send(MsgCMD.RecallEmbattleDataToLua, curChoosedData);
          this.RecallOneRadomArmy(this.curChoosedData.placeGridV, true);
          this.embattleUIMgr.ResetOutPosition();
          if (this.curChoosedData != null)
          {
            Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, false);
            this.ChooseFormation(this.curChoosedData, false);
          }
        }
        this.curDragData = null;
        UIHelper.Tip(LanguageManager.Instance.GetLanguage("ChooseBattlePostionWrong"), false);
        Message.Instance.Send(MsgCMD.AddEmbattleDataResoult, false);
      }
    }
  }

  /// <summary>
  /// Hides the source's tiles, then creates the ghost as a copy of the source (or moves the
  /// existing one) at pv and shows it as selected. It then recomputes and highlights overlaps.
  /// </summary>
  private void OnDragging(int pv, float posX, float posY)
  {
    this.curChoosedData.SetChooseType(FormationChooseType.Recall);
    this.ShowFormation(this.curChoosedData);
    if (this.curDragData != null)
    {
      if (pv != this.curdrogPv)
      {
        this.curDragData.SetPosition(pv);
        // UI placement state is reset whenever the ghost changes cell.
        this.embattleUIMgr.ResetPlace();
      }
    }
    else
    {
      this.curDragData = new EmbattleData();
      this.curDragData.SetFormation(this.curChoosedData.type, this.curChoosedData.configId, this.curChoosedData.formationId, pv, this.curChoosedData.count, this.curChoosedData.level, this.curChoosedData.color, this.curChoosedData.skillObjData);
    }
    this.curDragData.SetModel(this.embattleContainer, false);
    this.curDragData.SetChooseType(FormationChooseType.CurChoosed);
    this.ShowFormation(this.curDragData);
    if (this.isDragFormation)
      this.curdrogPv = pv;
    this.ShowDragChangedFormation(this.curDragData);
    this.embattleUIMgr.SetSamePosition(true, this.allSameIds);
  }

  /// <summary>
  /// Commits a valid drag: the source leaves the dictionary and Lua is told it was recalled. The
  /// ghost's data is then re-added at pv as a new entry, which AddOneArmy selects and reports.
  /// </summary>
  private void DragEndCorrect(int pv)
  {
    this.curChoosedData.SetChooseType(FormationChooseType.Recall);
    this.ShowFormation(this.curChoosedData);
    this.embattleDataDic.Remove(this.curChoosedData.placeGridV);
    Message.Instance.Send(MsgCMD.RecallEmbattleDataToLua, curChoosedData);
    this.curDragData.SetChooseType(FormationChooseType.Recall);
    this.ShowFormation(this.curDragData);
    this.AddOneArmy(this.curDragData.type, this.curDragData.configId, this.curDragData.formationId, this.curDragData.count, pv, this.curDragData.level, this.curDragData.color, this.curDragData.skillObjData, false);
    this.curDragData = null;
  }

  /// <summary>
  /// With isChoose true, the current selection is shown as CurChoosed and all others as
  /// OtherChoosed; with false, all are set to None and the selection is cleared.
  /// </summary>
  private void ChooseFormation(EmbattleData data, bool isChoose)
  {
    foreach (KeyValuePair<int, EmbattleData> embattleData in this.embattleDataDic)
    {
      if (embattleData.Value == curChoosedData)
      {
        this.curChoosedData.SetChooseType(!isChoose ? FormationChooseType.None : FormationChooseType.CurChoosed);
        this.ShowFormation(this.curChoosedData);
      }
      else
      {
        embattleData.Value.SetChooseType(!isChoose ? FormationChooseType.None : FormationChooseType.OtherChoosed);
        this.ShowFormation(embattleData.Value);
      }
    }
    if (isChoose)
      return;
    this.curChoosedData = null;
  }

  /// <summary>
  /// A scene drag starts only when the press lands on the formation that is already selected, so
  /// the first click selects and a later press drags. A UI drag starts on any formation under the
  /// pointer and uses curChoosedData, which AddOneArmy has just set.
  /// </summary>
  private void SetMouseDown(int gx, int gy, float posX, float posY, bool isUIDraging)
  {
    EmbattleData data = this.CheckHaveFormation(gx, gy);
    if (!isUIDraging)
    {
      this.isDragFormation = data != null && data == curChoosedData;
      if (!this.isDragFormation)
        return;
      this.curChoosedData = this.embattleDataDic[data.placeGridV];
      this.drogStartPv = data.placeGridV;
      this.curdrogPv = data.placeGridV;
      this.drogStartPosPv = new Vector2(posX, posY);
    }
    else
    {
      this.isDragFormation = data != null;
      if (!this.isDragFormation)
        return;
      this.drogStartPv = this.curChoosedData.placeGridV;
      this.curdrogPv = this.curChoosedData.placeGridV;
      this.drogStartPosPv = new Vector2(posX, posY);
    }
  }

  /// <summary>
  /// Runs when the pointer is released over the UI during a drag: the dragged formation is removed
  /// from the board and Lua is told. It needs curChoosedData to be set. Because curChoosedData is
  /// null afterwards, the ShowDragFormation call that follows in MoveEndUp returns at once.
  /// </summary>
  private void OnMoveUpOutScreen()
  {
    this.embattleUIMgr.ResetOutPosition();
    Message.Instance.Send(MsgCMD.RecallEmbattleDataToLua, curChoosedData);
    this.RecallOneRadomArmy(this.curChoosedData.placeGridV, true);
    this.embattleUIMgr.ResetOutPosition();
    if (this.curChoosedData != null)
    {
      Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, false);
      this.ChooseFormation(this.curChoosedData, false);
    }
    if (this.curDragData != null)
    {
      this.curDragData.SetChooseType(FormationChooseType.Recall);
      this.ShowFormation(this.curDragData);
      this.curDragData = null;
    }
    UIHelper.Tip(LanguageManager.Instance.GetLanguage("ChooseBattlePostionWrong"), false);
    Message.Instance.Send(MsgCMD.AddEmbattleDataResoult, false);
  }

  /// <summary>
  /// Finishes any drag, releases the UI card preview, and resets all drag and scroll flags before
  /// refreshing restraint, power and HP info.
  /// </summary>
  private void MoveEndUp(float posX, float posY)
  {
    if (this.isDragFormation)
    {
      this.sceneCtrl.StopMove(true);
      if (this.isInUIDraging)
      {
        this.ShowDragFormation(posX, posY, true);
        this.dragUIData.ClearModel();
        this.dragUIData = null;
        this.isInUIDraging = false;
      }
      else
        this.ShowDragFormation(posX, posY, true);
      this.isDragFormation = false;
    }
    this.sceneCtrl.MultiTouch = true;
    this.haveSameArea = false;
    this.haveWrongPosition = false;
    this.isInUIDraging = false;
    this.inDragingCouldMove = false;
    Message.Instance.Send(MsgCMD.IsFormationDraging, false);
    this.SetArmyRestraintInfoAndHeroPower();
    this.SetHps();
  }

  /// <summary>
  /// Restraint info needs the enemy types and also covers the ghost; hero power info uses per-type
  /// army counts and covers only placed entries.
  /// </summary>
  private void SetArmyRestraintInfoAndHeroPower()
  {
    if (this.rightTeamArmyTypes != null && this.rightTeamArmyTypes.Count > 0)
    {
      using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.SetRestraintInfo(this.rightTeamArmyTypes);
      }
      if (this.curDragData != null)
        this.curDragData.SetRestraintInfo(this.rightTeamArmyTypes);
      List<int> types = this.GetLeftTeamArmyTypes();
      Message.Instance.Send(MsgCMD.UpdateRightTeamRestraintInfo, types);
    }
    Dictionary<int, int> leftTeamArmyNumsByType = this.GetLeftTeamArmyNumsByType();
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
        enumerator.Current.SetHeroPowerInfo(leftTeamArmyNumsByType);
    }
  }

  /// <summary>
  /// Casts the pointer against the Touch layer up to 500 units away; on a miss the cell and the
  /// world position stay (0,0). Input over the UI ends or cancels drags, clicks select or deselect,
  /// Down may start a scene drag, and Move drives both kinds of drag.
  /// </summary>
  public void MouseEventHandler(Camera mCamera, SceneController sceneCtrl, SceneController.MouseEvent type, bool isUI, bool isInertia)
  {
    RaycastHit raycastHit;
    int gx = 0;
    int gy = 0;
    float posX = 0.0f;
    float posY = 0.0f;
    if (GameUtils.GetClickInfo(mCamera, Input.mousePosition, out raycastHit, 500f, LayerMask.GetMask("Touch")))
    {
      CBattleGridUtils.PosToPlaceGrid(raycastHit.point.x, raycastHit.point.z, out gx, out gy);
      posX = raycastHit.point.x;
      posY = raycastHit.point.z;
    }
    if (isUI)
    {
      if (type == SceneController.MouseEvent.Up)
      {
        // Releasing over the UI during a drag counts as dropping the formation off the board.
        if (this.isDragFormation)
          this.OnMoveUpOutScreen();
        this.MoveEndUp(posX, posY);
      }
      if (type != SceneController.MouseEvent.Move)
        sceneCtrl.StopMove(true);
    }
    else if (type == SceneController.MouseEvent.Click)
    {
      sceneCtrl.StopMove(true);
      if (this.isInUIDraging || this.isDragFormation)
        return;
      EmbattleData embattleData = this.CheckHaveFormation(gx, gy);
      if (embattleData != null)
      {
        this.curChoosedData = this.embattleDataDic[embattleData.placeGridV];
        this.ChooseFormation(this.curChoosedData, true);
        Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, true);
      }
      else
      {
        if (this.curChoosedData == null)
          return;
        Message.Instance.Send(MsgCMD.ChooseEmbattleData, curChoosedData, false);
        this.ChooseFormation(this.curChoosedData, false);
      }
    }
    else if (type == SceneController.MouseEvent.Down)
    {
      // Ignores presses while a UI card is waiting for its first scene Move.
      if (this.isUIDragStarted)
        return;
      this.SetMouseDown(gx, gy, posX, posY, false);
    }
    else if (type == SceneController.MouseEvent.Move)
    {
      if (this.isDragFormation)
      {
        this.sceneCtrl.MultiTouch = false;
        this.sceneCtrl.StopMove(true);
        this.ShowDragFormation(posX, posY, false);
        Message.Instance.Send(MsgCMD.IsFormationDraging, true);
        Vector3 mousePosition = Input.mousePosition;
        // Example for a 1920x1080 screen: pointer at (1900,540) is outside the inset rect, giving
        // a direction of (940,0,0) that normalizes to an offset of (1.5,0,0) per frame, applied in
        // OnUpdate.
        if (!this.rect.Contains(mousePosition))
        {
          this.exceedDir.x = mousePosition.x - this.screenCenter.x;
          this.exceedDir.y = 0.0f;
          this.exceedDir.z = mousePosition.y - this.screenCenter.y;
          this.exceedDir = this.exceedDir.normalized * 1.5f;
          this.inDragingCouldMove = true;
        }
        else
          this.inDragingCouldMove = false;
      }
      // First Move after a card drag: the card is placed at the pointer cell and then dragged like
      // a pressed formation. isUIDragStarted is cleared so this happens once.
      if (this.isUIDragStarted)
      {
        Message.Instance.Send(MsgCMD.IsFormationDraging, true);
        int pv = SBattleGridUtils.P2V(gx, gy);
        this.AddOneArmy(this.dragUIData.type, this.dragUIData.configId, this.dragUIData.formationId, this.dragUIData.count, pv, this.dragUIData.level, this.dragUIData.color, this.dragUIData.skillObjData, false);
        this.SetMouseDown(gx, gy, posX, posY, true);
        this.ShowDragFormation(posX, posY, false);
        this.isUIDragStarted = false;
        this.sceneCtrl.MultiTouch = false;
      }
      if (!this.isInUIDraging)
        return;
      this.sceneCtrl.MultiTouch = false;
      this.sceneCtrl.StopMove(true);
    }
    else
    {
      if (type != SceneController.MouseEvent.Up)
        return;
      this.MoveEndUp(posX, posY);
    }
  }

  /// <summary>
  /// Unpacks message arguments by position; data[7] is passed through untyped as the skill object.
  /// </summary>
  public void RecvMsg(int cmd, params object[] data)
  {
    if (cmd == MsgCMD.AddRandomEmbattleData)
      this.AddOneRadomArmy(Convert.ToBoolean(data[0]), (eUnitType) Convert.ToInt32(data[1]), Convert.ToInt32(data[2]), Convert.ToInt32(data[3]), Convert.ToInt32(data[4]), Convert.ToInt32(data[5]), Convert.ToInt32(data[6]), data[7]);
    else if (cmd == MsgCMD.AddConfirmEmbattleData)
      this.AddOneArmy((eUnitType) Convert.ToInt32(data[0]), Convert.ToInt32(data[1]), Convert.ToInt32(data[2]), Convert.ToInt32(data[3]), Convert.ToInt32(data[4]), Convert.ToInt32(data[5]), Convert.ToInt32(data[6]), data[7], true);
    else if (cmd == MsgCMD.RecallEmbattleData)
      this.RecallOneRadomArmy(Convert.ToInt32(data[0]));
    else if (cmd == MsgCMD.StartFight)
      this.StartFight();
    else if (cmd == MsgCMD.CleaAllFormation)
    {
      this.CleaAllFormation();
    }
    else if (cmd == MsgCMD.DragCardState)
    {
      // Direct cast, so the sender must box a bool here; the other values go through Convert.
      bool isDragState = (bool) data[0];
      if (isDragState)
        this.SetDragCardStartState(isDragState, (eUnitType) Convert.ToInt32(data[1]), Convert.ToInt32(data[2]), Convert.ToInt32(data[3]), Convert.ToInt32(data[4]), Convert.ToInt32(data[5]), Convert.ToInt32(data[6]), data[7]);
      else
        this.SetDragCardEndState(isDragState);
    }
    else if (cmd == BattleMsgCMD.BattleStart)
    {
      // Cleared before Dispose so the update methods stop touching the dictionary that Dispose
      // nulls.
      this.isEmbattled = false;
      Message.Instance.Send(MsgCMD.StartFightResoult, true, string.Empty);
      foreach (EmbattleData embattleData in this.embattleDataDic.Values)
        embattleData.SetRestraintInfo(new List<int>());
      Message.Instance.Send(MsgCMD.UpdateRightTeamRestraintInfo, new List<int>());
      this.Dispose();
    }
    else if (cmd == MsgCMD.SetEmbattleRow)
      this.SetCouldUseRow(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]), Convert.ToInt32(data[2]));
    else if (cmd == MsgCMD.AddRowEmbattleData)
      this.AddOneRowArmy(Convert.ToBoolean(data[0]), (eUnitType) Convert.ToInt32(data[1]), Convert.ToInt32(data[2]), Convert.ToInt32(data[3]), Convert.ToInt32(data[4]), Convert.ToInt32(data[5]), Convert.ToInt32(data[6]), data[7]);
  }

  /// <summary>
  /// Receives false, so both card drag flags end up cleared.
  /// </summary>
  private void SetDragCardEndState(bool isDragState)
  {
    this.isInUIDraging = false;
    this.isUIDragStarted = isDragState;
  }

  /// <summary>
  /// Builds the card's formation data with anchor 0 and does not place it; the first scene Move
  /// places it in MouseEventHandler.
  /// </summary>
  private void SetDragCardStartState(bool isDragState, eUnitType dataType, int configId, int formationId, int count, int level, int color, object temps)
  {
    this.isUIDragStarted = isDragState;
    this.isInUIDraging = true;
    EmbattleData embattleData = new EmbattleData();
    embattleData.SetFormation(dataType, configId, formationId, 0, count, level, color, temps);
    this.dragUIData = embattleData;
  }

  /// <summary>
  /// The null check allows a call after Dispose.
  /// </summary>
  public void ClearFormationData()
  {
    this.setRow = -1;
    if (this.embattleDataDic == null)
      return;
    using (Dictionary<int, EmbattleData>.ValueCollection.Enumerator enumerator = this.embattleDataDic.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
        enumerator.Current.ClearModel();
    }
    this.embattleDataDic.Clear();
  }

  /// <summary>
  /// Undoes Init: clears the UI manager, the models and the dictionary, and unregisters every
  /// message added in Init.
  /// </summary>
  public void Dispose()
  {
    this.embattleUIMgr.Dispose();
    this.embattleContainer = null;
    this.ClearFormationData();
    this.embattleDataDic = null;
    Message.Instance.Remove(MsgCMD.AddRandomEmbattleData, this);
    Message.Instance.Remove(MsgCMD.AddConfirmEmbattleData, this);
    Message.Instance.Remove(MsgCMD.SetEmbattleRow, this);
    Message.Instance.Remove(MsgCMD.AddRowEmbattleData, this);
    Message.Instance.Remove(MsgCMD.RecallEmbattleData, this);
    Message.Instance.Remove(MsgCMD.StartFight, this);
    Message.Instance.Remove(MsgCMD.CleaAllFormation, this);
    Message.Instance.Remove(MsgCMD.DragCardState, this);
    Message.Instance.Remove(BattleMsgCMD.BattleStart, this);
    this.curChoosedData = null;
    this.curDragData = null;
  }
}
