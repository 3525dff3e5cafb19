/*
 * Works out, for one hex cell of a territory, which of its six sides border cells outside the
 * territory, then walks those border sides in order to produce outline vertices. Each walk ends at
 * a side whose neighbour lies inside the territory and returns it so MapTerritoryRange can
 * continue in that neighbour. Instances are reused through the static pool, so Clear must reset
 * them between uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapTerritory : IClear,IDispose {
	private int gridPosV;
	private int gx;
	private int gy;

	private int sumNum;

	/// <summary>
	/// Side 1..6 maps to the neighbour's key when that neighbour is inside, to minus the side when
	/// it is an unconsumed border, and to -100 once AddSideNode has consumed it.
	/// </summary>
	private Dictionary<int,int> sideDict;

	private TerritoryJudgeContain judgeFunction;
	
	private int firstSide = -1;
	
	private Vector3 wp = Vector3.zero;

	public MapTerritory() {
		sideDict = new Dictionary<int, int>();
	}

	public void SetData(int gridPosV, TerritoryJudgeContain function){
		this.gridPosV = gridPosV;
		this.judgeFunction = function;
		MapUtils.V2P (gridPosV,out gx,out gy);
		SetAdjoinGridPosV();
	}
	
	private void SetAdjoinGridPosV(){
		int ax,ay,av;
		// The neighbour offset table depends on column parity. Entries 2..13 are read as (dx, dy)
		// pairs for sides 1..6.
		int[] radix = ( gx & 1 ) == 0 ? HexUtils.even1 : HexUtils.radix1;
		
		for(int i = 1; i<= 6; i++){
			ax = radix[i*2]+gx;
			ay = radix[i*2+1]+gy;
			av = MapUtils.P2V(ax,ay);
			if(!judgeFunction(av)){
				sideDict[i] = -i;
				FirstSide = i;
				sumNum ++;
			}else{
				sideDict[i] = av;
			}
		}
	}
	
	/// <summary>
	/// Keeps only the first border side assigned after a reset, because later assignments are
	/// ignored while firstSide is positive.
	/// </summary>
	private int FirstSide{
		set{
			if(firstSide <= 0){
				firstSide = value;
			}
		}
		get{
			return firstSide;
		}
	}

	public int SumNum {
		get {
			return sumNum;
		}
	}

	/// <summary>
	/// With -1 the walk starts just before the first border side. Otherwise it starts on the side
	/// facing the previous cell, e.g. coming out of side 2 gives anchor 5. It then adds a vertex
	/// for each consecutive unconsumed border side.
	/// </summary>
	public List<Vector2> AddSideNode(int lastTerritorySide,out int endSide,out int endGridPosV) {
		int anchor = 0;
		if (lastTerritorySide == -1) {
			anchor = LastSide(FirstSide);
		} else {
			anchor = OppositeSide(lastTerritorySide);
		}
		int v2;
		List<Vector2> list = new List<Vector2>();
		list.Add(SideCenterPos(anchor));
		while (true) {
			anchor = NextSide(anchor);
			// A consumed side (-100) or an inside neighbour stops the walk. A consumed side hands
			// -100 back as endGridPosV, which ends the caller's chain.
			if (sideDict.TryGetValue(anchor, out v2) && (-v2) == anchor) {
				list.Add(SideCenterPos(anchor));
				sideDict[anchor] = -100;
				sumNum --;
			} else {
				endSide = anchor;
				endGridPosV = v2;
				break;
			}
		}
		return list;
	}
	
	private int OppositeSide(int side) {
		return side > 3 ? side - 3 : side + 3;
	}
	
	private int NextSide(int side) {
		return side >= 6 ? 1 : side + 1;
	}
	
	private int LastSide(int side){
		return side <= 1 ? 6 : side - 1;
	}
	
	/// <summary>
	/// Adds the side's vertex offset to the cell's world position, which is computed once and
	/// cached while wp is non-zero.
	/// </summary>
	private Vector2 SideCenterPos(int side) {
		if (wp == Vector3.zero) {
			HexUtils.GridToWorld(gx, gy, out wp.x, out wp.z);
		}
		Vector2 vec2 = HexUtils.GetVertexOff (side);
		vec2.x = vec2.x + wp.x;
		vec2.y = vec2.y + wp.z;
		return vec2;
	}
	
	public void Clear(){
		gridPosV = 0;
		wp = Vector3.zero;
		sideDict.Clear ();
		firstSide = -1;
		sumNum = 0;
	}
	
	public void Dispose(){
	}

	public static Pool<MapTerritory> pool = new Pool<MapTerritory>();
}
