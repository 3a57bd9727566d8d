/// <summary>
/// Member state: normal 0, master 1.
/// </summary>
public enum EMemberState {
	EMS_Normal = 0,
	EMS_Master = 1,
}
