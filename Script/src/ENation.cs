/// <summary>
/// Nation ids start at 1, not 0; N_Other is 4.
/// </summary>
public enum ENation {
	N_Wei = 1,
	N_Shu = 2,
	N_Wu = 3,
	N_Other = 4,
}
