/// <summary>
/// Lottery type state flag: closed 0, open 1.
/// </summary>
public enum ELotTypeState {
	ELTS_Close = 0,
	ELTS_Open = 1,
}
