/// <summary>
/// Guide step type, the GuideConfig.type column. GuideManager also compares the raw values 1
/// (Dialog), 6 (Move2) and 10 (AccWizJump).
/// </summary>
public enum eGuideType
{
	Empty = 0,
	Dialog = 1,
	Normal = 2,
	Move = 3,
	Warning = 4,
	Jump = 5,
	Move2 = 6,
	MoveFinger = 7,
	BubbleLoading = 8,
	OpenAge = 9,
	AccWizJump = 10,
}

/// <summary>
/// Dialog animation step of a guide dialog, the GuideConfig.dialogAnimStep column.
/// </summary>
public enum DialogState
{
	LeftStand = 1,
}

/// <summary>
/// Guide step ids that building bubbles register their objects under. The harvest steps are the
/// ones BuildingPao checks (207 gold, 307 wood).
/// </summary>
public class GuideMsg
{
	public const int HarvestGetRes = 207;
	public const int HarvestGetResWood = 307;
	public const int AutoTrain = 3001;
	public const int ExpeditionCarGo = 3002;
	public const int ColiseumRecruit = 3003;
	public const int AccwizInjure = 3004;
}

/// <summary>
/// Guide step ids bound to fixed city grids by BuildingMgr.
/// </summary>
public enum SubTask
{
	OneTask = 3101,
	TwoTask,
	ThreeTask,
	FourTask,
	FoureTask,
	FiveTask,
	SeventhTask,
	TenTask,
	FourteenTask,
	SeventeenTask,
	EighteenTask,
	TwentyFourTask,
	Guide10,
	Guide11,
}
