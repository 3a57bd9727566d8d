using System.Collections.Generic;
using UnityEngine;

public class NoticeInfo
{
    public int m_iRewardType;
    public int m_iRewardValue;
    public int m_iRewardValue2;

    public int m_iRewardSourceType;

    public string m_strContent;
}

public class GuideNotice
{
    public string m_strTexName;
    public string m_strTitleName;
    public string m_strContent;
    public string m_strVoice;
}

public class ConfirmAskInfo
{
    public string m_strNotice;
    public int m_nParam1;
    public int m_nParam2;
    public UIMessageBoxConfirm.OnConfirm m_fConfirm;
    public UIMessageBoxConfirm.OnCancel m_fRefuse;
}

/// <summary>
/// A single resource entry. kParam starts empty rather than null, so callers can append to it
/// without a check.
/// </summary>
public class ResData
{
    public ERewardType eType;
    public int nCount;
    public List<int> kParam = new List<int>();
    public ResIconData resIconData;
    public bool m_bDecompose = false;
}
public class ResIconData
{
    public string strBorder = string.Empty;
    public string strIcon = string.Empty;
    public string strName = string.Empty;
    public string strDesc = string.Empty;
    public string strIconEx = string.Empty;
}
public class ActivityData
{
    public EActivityType eActivityType;
    public string strDesc;
    public List<ResData> kListData;
    public int nMaxChooseCount;
    public EActivityrRewardState eState;
}
/// <summary>
/// One reward row or button. kListIntParams, kListstrParams and kListBtnPos are read by position,
/// so entries added together must stay aligned.
/// </summary>
public class ComRewardData
{
    /// <summary>
    /// Click callback. The holiday reward buttons pass the reward row id as the first parameter.
    /// </summary>
    public delegate void OnReward(int nParam1, int nParam2, List<int> nParam3);
    public List<int> kListIntParams = new List<int>();
    public List<string> kListstrParams = new List<string>();
    public List<Vector3> kListBtnPos = new List<Vector3>();
    public List<ResData> kListData = new List<ResData>();

    public string strTitle;
    public EActivityrRewardState eState;
    public ERewardType ePriceType;
    public int nPriceNum;
    public OnReward m_kEventClickButton;


    //任务奖励用
    public EGetRewardType eCanChoose;
    public int nMaxChooseCount;
    /// <summary>
    /// Set for phase rewards to the row limit and to the shared total reached so far.
    /// </summary>
    public int nNeedValue;
    public int nMyValue;
}
/// <summary>
/// One panel. For score panels kListIntParams holds the player's own value and then the shared
/// total, and kListStringParams holds four labels, the first two left empty.
/// </summary>
public class ComRewardPanelData
{
    public string strBannerName;
    public string strTitle;
    public string strBannerContent;
    public string strTexBanner = string.Empty;
    public string strTexItemBg = string.Empty;
    public List<ComRewardData> kListReward = new List<ComRewardData>();
    public ComRewardPanelType ePanelType;
    public List<string> kListStringParams = new List<string>();
    public List<int> kListIntParams = new List<int>();
    public bool bShowPormpt;
    /// <summary>
    /// The minimum the player's own value must reach before any reward on this panel can be
    /// claimed.
    /// </summary>
    public int nConditionParam;
}
public class ArenaSeasonRewardData
{
    public int nId;
    public int nType;
    public string strTitle;
    public List<ResData> kListData;
}
public class TopArenaSeasonRewardData
{
    public int nId;
    public int nType;
    public int nLevel;
    public int nCond;
    public string strTitle;
    public List<ResData> kListData;
}

public class TipData
{
    public int nSourceId;
    public bool bLimitSysOpened;
    public int nLimitSys;
    public FULLSCREENUI uiType;
    /// <summary>
    /// -1 means the parameter is not set.
    /// </summary>
    public int nParam1 = -1;
    public int nParam2 = -1;
    public string strIcon;
    public string strName;
    public string strDesc;
}

public class DPIData
{
    public float width;
    public float height;
    public float offset;
}

public class CommonReminderData
{
    /// <summary>
    /// -1 means no UI type is chosen. The string parameters default to empty rather than null.
    /// </summary>
    public int nUIType = -1;
    public string strParam1 = string.Empty;
    public string strParam2 = string.Empty;
    public string strParam3 = string.Empty;
    public string strParam4 = string.Empty;
}
