/// <summary>
/// 对应 DndPosition
/// </summary>
public enum EPosition {
	/// <summary>
	/// These are bit flags. None is 1 rather than 0, so it occupies a bit of its own, and a zero
	/// mask matches no name.
	/// </summary>
	None = 0x00000001, //< 无效 *
	Front = 0x00000002, //< 前方 *
	Back = 0x00000004, //< 后方 *
	Up = 0x00000008, //< 上方 *
	Down = 0x00000010, //< 下方 *
	Left = 0x00000020, //< 左方 *
	Right = 0x00000040, //< 右方 *
}
