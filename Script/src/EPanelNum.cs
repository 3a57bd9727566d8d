/// <summary>
/// Panel count choices whose values equal their counts, one and two.
/// </summary>
public enum EPanelNum {
	EPN_One = 1,
	EPN_Two = 2,
}
