/// <summary>
/// 与 Proto/Server/PB/MsgFontPB.proto 保持同步
/// </summary>
public enum ENormalColor {
	/// <summary>
	/// This must match MsgFontPB. The nation colors take 101 to 104 and 99 is separate. Values from
	/// 2 to 98 are unassigned.
	/// </summary>
	ENC_White = 0, //< 默认白色
	ENC_Red = 1, //< 默认红色
	ENC_CC_Nation_Zei = 99, //< 默认棕色
	ENC_Nation_Wei = 101, //< 默认蓝色
	ENC_Nation_Shu = 102, //< 默认绿色
	ENC_Nation_Wu = 103, //< 默认黄色
	ENC_Nation_Qun = 104, //< 默认紫色
}
