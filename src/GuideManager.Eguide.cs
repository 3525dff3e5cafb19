public partial class GuideManager
{
    /// <summary>
    /// 需要特殊处理的引导步骤id（GuideConfig.id，见GuideId）
    /// </summary>
    public enum Eguide
    {
        /// <summary>
        /// Each value must equal a GuideConfig id. The values are not in order, and changing one
        /// alone moves its special handling to another step.
        /// </summary>
        EnterBattle = 102,      //进入战斗前的提示，2秒后自动下一步
        BattleStepStart = 103,  //下一步时进入引导战斗
        BattleEnd = 104,        //引导战斗结束，显示战斗结果
        FlyCityStart = 105,     //飞向主城
        EnterCity = 201,        //进入主城
        FlyCityEnd = 202,       //飞城结束，显示对话特效
        PickUpResBubble = 207,  //收取资源气泡，主城2级以上跳过
        Build17End = 307,       //已有茅草屋则跳过
        LastStep = 709,         //最后一步，回到主界面
        SelectHomeland = 2035,  //选择家园
        HomeFinished = 2036,    //家园选择完成
        OpenForgeView = 2391,   //打开锻造界面，刷新提示
    }
}
