/*
 * Draws the outline of one owner's territory from a list of cell keys. Cells are skipped when they
 * are obstacles or when the clash test claims them. The rest become pooled MapTerritory cells, and
 * those with border sides are chained into closed loops, each loop filling a CurveMeshBuilder. The
 * meshes are then built and given a material chosen by owner. Builders are kept and reused across
 * SetData calls and destroyed only by Dispose.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapTerritoryRange : IClear, IDispose {
	private Transform container;
	
	private List<CurveMeshBuilder> meshBuilderList;
	
	private long key;
	
	private List<int> territoryRangeList;

	private List<int> drawTerritoryList;

	private Dictionary<int, MapTerritory> drawTerritoryDict;

	private TerritoryJudgeClash judgeFunction;

	public MapTerritoryRange() {
		meshBuilderList = new List<CurveMeshBuilder> ();
		drawTerritoryList = new List<int>();
		drawTerritoryDict = new Dictionary<int, MapTerritory>();
	}
	
	/// <summary>
	/// Clear runs first so builders and lists from the previous territory are released before the
	/// new one is built.
	/// </summary>
	public void SetData(Transform container, long key, List<int> territoryRangeList,TerritoryJudgeClash judgeFunction) {
		Clear ();
		this.container = container;
		this.key = key;
		this.territoryRangeList = territoryRangeList;
		this.judgeFunction = judgeFunction;
		SetTerritory();
		if(drawTerritoryList.Count > 0){
			SetNode();
			DrawSide ();
			SetMat ();
		}
	}

	private void SetTerritory(){
		int gridNum = territoryRangeList.Count;
		int gridPosV = -1;
		MapTerritory territory = null;
		for (int i = 0; i < gridNum; i++) {
			gridPosV = territoryRangeList[i];
			if(DatabaseManager.MapDatabase.IsObstacle(gridPosV)){
				continue;
			}
			// A null clash test keeps every non-obstacle cell. Cells with no border sides go
			// straight back to the pool.
			if(judgeFunction == null|| !judgeFunction(key,gridPosV)){
				territory = MapTerritory.pool.Get();
				// HasTerritory applies the same criteria as this loop, so a side is a border
				// whenever its neighbour is an obstacle, absent from the list or claimed by the
				// clash test.
				territory.SetData(gridPosV, HasTerritory);
				if(territory.SumNum > 0){
					drawTerritoryList.Add(gridPosV);
					drawTerritoryDict.Add(gridPosV,territory);
				}else{
					MapTerritory.pool.Add(territory);
				}
			}
		}
	}

	/// <summary>
	/// Each outer pass starts a new builder at the first remaining border cell and follows
	/// endGridPosV from cell to cell. A cell whose border sides are all used is dropped from the
	/// dictionary, and the next lookup then fails and ends that loop.
	/// </summary>
	private void SetNode(){
		CurveMeshBuilder meshBuilder = null;
		int gridPosV = -1;
		int territorySide = -1;
		while (drawTerritoryList.Count > 0) {
			meshBuilder = GetMeshBuilder();
			gridPosV = drawTerritoryList[0];
			territorySide = -1;
			while(true){
				drawTerritoryList.Remove(gridPosV);
				MapTerritory territory;
				if(drawTerritoryDict.TryGetValue(gridPosV,out territory)){
					if(territory.SumNum > 0){
						List<Vector2> list = territory.AddSideNode(territorySide,out territorySide,out gridPosV);
						meshBuilder.AddNodeList(list);
					}else{
						drawTerritoryDict.Remove(gridPosV);
					}
				}else{
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Reuses the first builder that is not in use, otherwise creates one under the container and
	/// keeps it for later calls.
	/// </summary>
	private CurveMeshBuilder GetMeshBuilder() {
		CurveMeshBuilder meshBuilder;
		int i;
		int size = meshBuilderList.Count;
		for (i = 0; i < size; i++) {
			meshBuilder = meshBuilderList[i];
			if (!meshBuilder.IsUsed) {
				meshBuilder.gameObject.SetActive(true);
				meshBuilder.gameObject.name = string.Format ("MeshBuilder{0}", key);
				return meshBuilder;
			}
		}
		GameObject meshBuilderGO = new GameObject();
		meshBuilderGO.name = string.Format ("MeshBuilder{0}", key);
		meshBuilderGO.transform.parent = container;
		meshBuilder = meshBuilderGO.AddComponent<CurveMeshBuilder>();
		meshBuilderList.Add(meshBuilder);
		return meshBuilder;
	}
	
	private void DrawSide() {
		int size = meshBuilderList.Count;
		for (int i = 0; i < size; i++) {
			if (meshBuilderList [i].gameObject.activeInHierarchy) {
				meshBuilderList [i].BuildMesh ();
			}
		}
	}
	
	/// <summary>
	/// An alliance match wins first, then keys -101 and -102, and any other key gets the yellow
	/// material.
	/// </summary>
	private void SetMat() {
		CurveMeshBuilder meshBuilder;
		bool isAlly = DatabaseManager.PlayerDatabase.Player.allianceId == key;
		for (int i = 0; i < meshBuilderList.Count; i++) {
			meshBuilder = meshBuilderList [i];
			if (meshBuilder.IsUsed) {
				string matName = string.Empty;
				if (isAlly) {
					matName = "Mat_Map_Territory_blue";
				} else if (key == -101) {
					matName = "Mat_Map_Territory_myRed";
				} else if (key == -102) {
					matName = "Mat_Map_Territory_otherRed";
				} else {
					matName = "Mat_Map_Territory_yellow";
				}
				Material mat = ResourceManager.Instance.GetABResource ("MapTerritoryLine", matName) as Material;
				meshBuilder.SetRender (mat);
			}
		}
	}

	private bool HasTerritory(int gridPosV) {
		return !DatabaseManager.MapDatabase.IsObstacle(gridPosV) && territoryRangeList.Contains(gridPosV) && (judgeFunction == null || !judgeFunction(key, gridPosV));
	}

	
	/// <summary>
	/// Builders are cleared but kept for reuse. The range list is only dropped, not cleared, since
	/// the caller supplied it.
	/// </summary>
	public void Clear() {
		ClearMeshBuilder ();
		if (drawTerritoryList != null) {
			drawTerritoryList.Clear ();
		}
		if (drawTerritoryDict != null) {
			drawTerritoryDict.Clear ();
		}
		territoryRangeList = null;
	}

	private void ClearMeshBuilder(){
		if (meshBuilderList != null) {
			CurveMeshBuilder meshBuilder;
			int size = meshBuilderList.Count;
			for (int i = 0; i < size; i++) {
				meshBuilder = meshBuilderList [i];
				if (meshBuilder != null && meshBuilder.IsUsed) {
					meshBuilderList [i].Clear();  
				}
			}			
		}
	}
	
	/// <summary>
	/// Destroys every builder's GameObject immediately and empties the list, unlike Clear, which
	/// keeps them.
	/// </summary>
	public void Dispose() {
		CurveMeshBuilder meshBuilder;
		for (int i = 0; i < meshBuilderList.Count; i++) {
			meshBuilder = meshBuilderList [i];
			UnityEngine.Object.DestroyImmediate (meshBuilder.gameObject);
			meshBuilder = null;
		}		
		meshBuilderList.Clear ();
	}

	public static Pool<MapTerritoryRange> pool = new Pool<MapTerritoryRange>();
}
