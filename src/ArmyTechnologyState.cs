/// <summary>
/// Members take implicit values from 0 in the listed order (LockByTraining = 0, LockByArsenal = 4),
/// so inserting one renumbers those after it.
/// </summary>
public enum ArmyTechnologyState 
{
    LockByTraining,     // 训练所锁
    LockByLaboratory,   // 科技院锁
    Normal,             // 正常
    Max,                // 最多
    LockByArsenal,      // 军备库锁
}
