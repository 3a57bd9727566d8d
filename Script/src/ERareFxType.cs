/// <summary>
/// Rare effect kinds: none 0, gold 1, purple 2.
/// </summary>
public enum ERareFxType {
	ERFT_None = 0,
	ERFT_Gold = 1,
	ERFT_Purple = 2,
}
