/// <summary>
/// Method and parameter codes for URL requests; each enum counts up from None at 0.
/// </summary>
public enum EUrlMethodType
{
    EUMT_None = 0,
    EUMT_GETTEANINFO,
    EUMT_GETWINNERINFO,
    EUMT_GETBETHISTORY,
    EUMT_GETNOTES,
    EUMT_GETBRECORDS,
    EUMT_GETCHALLTIMES,
    EUMT_GETTROOP,
    EUMT_GETTEAMPRICE,
    EUMT_GETBRECORD,
    EUMT_GETBRECORDABS,
    EUMT_GETTROOPINFO,
}

/// <summary>
/// After EUPT_None, the members take 1 to 11 in order.
/// </summary>
public enum EUrlParamType
{
    EUPT_None = 0,
    EUPT_Serverid,
    EUPT_Groupid,
    EUPT_Method,
    EUPT_Roundid,
    EUPT_Playerid,
    EUPT_Teamid,
    EUPT_FromTeamid,
    EUPT_ToTeamid,
    EUPT_Seasonid,
    EUPT_Battleid,
    EUPT_BattleType,
}
