/// <summary>
/// 对应 EnhanceEquipType
/// </summary>
public enum EEnhanceEquipType {
	/// <summary>
	/// Only two kinds exist: 0 enhances the trigger and 1 enhances the effect.
	/// </summary>
	EEET_Trigger = 0, //< 强化能力　触发
	EEET_Effect = 1, //< 强化能力　效果
}
