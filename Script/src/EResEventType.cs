/// <summary>
/// Resource event outcome: none 0, bad 1, good 2.
/// </summary>
public enum EResEventType {
	RET_None = 0,
	RET_Bad = 1,
	RET_Good = 2,
}
