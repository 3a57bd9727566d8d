/// <summary>
/// Resource event details: bad then good for Zhili, then Wuli, after none 0.
/// </summary>
public enum EResEventDetailType {
	REDT_None = 0,
	REDT_Bad_Zhili = 1,
	REDT_Good_Zhili = 2,
	REDT_Bad_Wuli = 3,
	REDT_Good_Wuli = 4,
}
