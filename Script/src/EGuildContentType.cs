/// <summary>
/// Guild text kinds numbered 0 to 3; EGCT_Desc is the description.
/// </summary>
public enum EGuildContentType {
	EGCT_Notice = 0,
	EGCT_Desc = 1, //公会简介 
	EGCT_Msg = 2,
	EGCT_Name = 3,
}
