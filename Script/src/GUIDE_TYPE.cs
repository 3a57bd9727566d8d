// 设定引导类型，便于控制弹窗等
public enum GUIDE_TYPE
{
    /// <summary>
    /// Explicit values from 0 to 13.
    /// </summary>
    GT_STORY = 0,           // 主线剧情引导
    GT_TECH = 1,            // 科技引导
    GT_BUZHEN = 2,          // 布阵引导
    GT_RESTRAINT = 3,       // 兵种克制引导
    GT_BUDUI = 4,           // 布队引导
    GT_SKILL = 5,           // 技能引导
    GT_RES_PROD = 6,        // 资源生产引导
    GT_PLUNDER = 7,         // 抽卡引导
    GT_BUDUI2 = 8,          // 布队引导
    GT_WEAPON = 9,          // 兵器引导
    GT_EquipmentUpgrade = 10, // 装备引导
    GT_EquipmentSet = 11, // 兵法引导
    GT_Training = 12, // 训练引导
    GT_TrainingBookStore = 13, // 兵法商店
}
