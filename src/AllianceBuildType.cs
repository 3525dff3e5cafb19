/*
 * Integer codes for alliance building types, as used by UpdataTerritoryRange, and for the build
 * states that AllianceBuildShare.GetBuildState returns and compares.
 */
using System.Runtime.CompilerServices;

public class AllianceBuildType
{
    public const int None = 0;
    public const int AllianceBuildingBase = 1170100;
    public const int AllianceBuildingFlag = 1170200;
    public const int AllianceBuildingRes = 1170300;
    public const int AllianceBuildingCamp = 1170400;
    public const int AllianceBuildingWarehouse = 1170500;
    public const int AllianceBuildingBarracks = 1170600;
    public const int AllianceBuildingNuclearSilo = 1170700;
}

public class AllianceBuildState
{
    public const int None = 0;
    public const int Constructioning = 100;
    public const int LevelUping = 200;
    public const int Repairing = 300;
    public const int Stationing = 400;
    public const int Destroying = 500;
}
