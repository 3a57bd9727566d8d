/*
 * Keeps the player's avatar state for the client: which icons and frames are collected, the avatar
 * currently in use, and which newly gained avatars still carry a "new" mark. Init must run first,
 * because it registers the server message handlers that fill the collect bit arrays, the current
 * avatar and the hint flags, and the game event handlers that add new or decomposed avatars.
 * Avatars are stored as icon id, icon type and frame id, and travel as "icon|type|frame" strings
 * for the php interface. The UI list builders resolve the current avatar through
 * ParseAvatarIconData, then build one entry per CSV row or card and sort the entries with
 * CompareFunc.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sanguoprotocol;

////玩家头像和头像框
public class SYSPlayerAvatarIconSystem : Singleton<SYSPlayerAvatarIconSystem>
{
    //头像收集数组
    byte[] m_kIconCollectArray = new byte[100];

    //头像框收集数组
    byte[] m_kFrameCollectArray = new byte[100];

    ////自己当前头像 服务器数据
    SelfAvatar m_kSelfAvatar = null;

    ////新获得的头像
    List<int> m_kNewAvatar = new List<int>();

    ////服务器提示当前是否有新头像的标记
    bool m_bNewAvatarIcon = false;

    ////服务器提示当前是否有新头像框的标记
    bool m_bNewAvatarFrame = false;
    ////界面内容有变化时，通知驱动
    int m_nDirtySelfAvatar = 0;

    //剔除重复卡片用的
    Dictionary<string, UIPlayerAvatarIcon.PlayerAvatarIconData> dicCardIcon = new Dictionary<string, UIPlayerAvatarIcon.PlayerAvatarIconData>();
    ////默认头像框索引
    public static readonly int DEFULT_FRAME_INDEX;
    
    /// <summary>
    /// Construction does no setup; Init has to be called before any server data can arrive.
    /// </summary>
    public SYSPlayerAvatarIconSystem() { }

    public void Init()
    {
        // Each handler is registered once here. Calling Init again would depend on how
        // MessageDispatcher treats repeated registration.
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_AVATAR_INFO, OnGetAvatarInfo);
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_SELF_AVATAR, OnGetSelfAvatar);
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_AVATAR_HINT, OnGetAvatarHint);
		
		#region headIcon
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.GET_CARD_AVATAR, OnAddNewAvatar);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.DECOMPOSE_USELESS, OnDecomposeAvatar);
		#endregion
    }

    /// <summary>
    /// Resets only the cached current avatar and the new-avatar list. The collect arrays, hint
    /// flags and dirty counter keep their values.
    /// </summary>
    public void Clear()
    {
        m_kSelfAvatar = null;
        m_kNewAvatar.Clear();
    }

    #region 头像相关
    //请求头像收集信息
    public void RequestAvatarInfo()
    {
        // The request has no body; the reply comes back through OnGetAvatarInfo.
        Game.Instance().GetNetMsgSender().Send(null, ProtocolType.CS_REQ_AVATAR_INFO);
    }
    //获得头像收集信息
    void OnGetAvatarInfo(int iMsgType, MemoryStream kStream)
    {
        SCAvatarInfo kMsg = (SCAvatarInfo)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCAvatarInfo));
        if (kMsg == null) { return; }

        // Replaces the 100-byte default arrays with the server's arrays. Each avatar's nIndex from
        // the CSV selects a bit in the array that matches its type.
        m_kIconCollectArray = kMsg.arrAvatarIcon;
        m_kFrameCollectArray = kMsg.arrAvatarFrame;
    }

    //获得玩家当前使用的头像
    void OnGetSelfAvatar( int iMsgType, MemoryStream kStream )
    {
        SelfAvatar kMsg = (SelfAvatar)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SelfAvatar));
        if( kMsg == null ) { return; }
        
        m_kSelfAvatar = kMsg;
        // The counter only grows, so a view can store the last value it saw and redraw when the
        // value changes.
        m_nDirtySelfAvatar++;
    }

    ////获取自己当前头像脏标记
    public int GetSelfAvatarDirtyFlag()
    {
        return m_nDirtySelfAvatar;
    }

    ////玩家玩家当前使用的头像 客户端数据
    public SelfAvatar GetSelfAvatarData()
    {
        // While the avatar module is closed, a default avatar is built on every call and is never
        // cached or sent.
        if (!SYSInfoSystem.Instance().IsOpened((int)EOpenModule.EOM_Avatar))
            return GetDefultSelfAvatar();

        // Sources are tried in order: the cached server push, then the avatar info held in
        // PlayerData.
        if (m_kSelfAvatar == null)
            m_kSelfAvatar = PlayerData.Instance().GetSelfAvatarInfo();

        if (m_kSelfAvatar == null)
        {
            // If neither source has data, the default is cached and sent once as a change request,
            // so later calls return the cached object without sending again.
            m_kSelfAvatar = GetDefultSelfAvatar();
            Game.Instance().GetNetMsgSender().Send(m_kSelfAvatar, ProtocolType.CS_CHANGE_SELF_AVATAR);
        }

        return m_kSelfAvatar;
    }

    //获取默认头像信息
    SelfAvatar GetDefultSelfAvatar()
    {
        // The character's avatar id is treated as an index into the EAT_ICON rows, not as a CSV
        // id.
        return GetDefultAvatar(PlayerData.Instance().GetCharAvatarID(), (int)EAvatarIconType.EAIT_ROLE);
    }
    //使用图标索引生成默认头像数据
    public SelfAvatar GetDefultAvatar(int nIcon, int nType)
    {
        // For a role avatar, nIcon is an index that GetAvatarCsvIdByIndex maps to an icon CSV id,
        // which is -1 if no row matches. For a card avatar, nIcon is the card id itself. Any other
        // valid type leaves iAvatarIcon unset by this method. The frame is always the row found
        // through DEFULT_FRAME_INDEX.
        if (!ValidAvatarByIconType(nType)) { return null; }

        SelfAvatar kAvatar = new SelfAvatar();
        switch ((EAvatarIconType)nType)
        {
            case EAvatarIconType.EAIT_ROLE:
                kAvatar.iAvatarIcon = 
                    GetAvatarCsvIdByIndex((int)EAvatarType.EAT_ICON, nIcon);
                break;
            case EAvatarIconType.EAIT_CARD:
                kAvatar.iAvatarIcon = nIcon;
                break;
        }
        kAvatar.iAvatarIconType = nType;

        kAvatar.iAvatarFrame = GetAvatarCsvIdByIndex((int)EAvatarType.EAT_FRAME, DEFULT_FRAME_INDEX);

        return kAvatar;
    }

    //获取头像信息
    public SelfAvatar FillSelfAvatar(int nIcon, int nIconType, int nFrame)
    {
        // Copies the three values unchanged. Only the type is checked, so the icon and frame ids
        // are not looked up.
        if (!ValidAvatarByIconType(nIconType)) { return null; }

        SelfAvatar kAvatar = new SelfAvatar();
        kAvatar.iAvatarIcon = nIcon;
        kAvatar.iAvatarIconType = nIconType;
        kAvatar.iAvatarFrame = nFrame;
        return kAvatar;
    }

    //解析php接口传回来的头像数据
    public SelfAvatar FillSelfAvatarForPhp(string strParam, int nIconType = (int)EAvatarIconType.EAIT_ROLE)
    {
        // Accepts either "icon|type|frame", where extra fields are ignored, or a single integer. A
        // single integer is taken as a role icon index and expanded with the nIconType argument.
        // For example, "7" with the default type gives GetDefultAvatar(7, EAIT_ROLE).
        if (strParam == null) { return null; }

        string[] nArray = strParam.Split('|');
        int nIcon = 0;
        int nFrame = 0;
        if (nArray.Length == 1 && int.TryParse(nArray[0], out nIcon)) // is old data
        {
            return GetDefultAvatar(nIcon, nIconType);
        }
        if (nArray.Length < 3)
        {
            Debug.LogError("error FillSelfAvatarForPhp: " + strParam);
            return null;
        }
        // The parsed type overwrites the nIconType argument. Two fields, or a non-numeric field,
        // log an error and return null.
        if (!int.TryParse(nArray[0], out nIcon) ||
            !int.TryParse(nArray[1], out nIconType) ||
            !int.TryParse(nArray[2], out nFrame))
        {
            Debug.LogError("error FillSelfAvatarForPhp: " + strParam);
            return null;
        }
        if (!ValidAvatarByIconType(int.Parse(nArray[1]))) { return null; }

        SelfAvatar kAvatar = new SelfAvatar();
        kAvatar.iAvatarIcon = nIcon;
        kAvatar.iAvatarIconType = nIconType;
        kAvatar.iAvatarFrame = nFrame;
        return kAvatar;
    }

    //获取头像字符串表达
    public string ParseSelfAvatarForPhp(SelfAvatar selfAvatar)
    {
        if (selfAvatar == null) { return string.Empty; }
        // Inverse of FillSelfAvatarForPhp. For example, icon 12, type 2 and frame 305 become
        // "12|2|305".
        return selfAvatar.iAvatarIcon.ToString() + '|' + 
               selfAvatar.iAvatarIconType.ToString() + '|' +
               selfAvatar.iAvatarFrame.ToString();
    }

    ////判断头像类型是否有效
    public bool ValidAvatarByIconType(int nIconType)
    {
        // Valid types are 1 through EAIT_Count - 1. Values outside this range are logged and
        // rejected.
        if (nIconType >= (int)EAvatarIconType.EAIT_Count) { Debug.LogError("error avatar data:  nIconType " + nIconType); return false; }
        if (nIconType < 1) { Debug.LogError("error avatar data:  nIconType " + nIconType); return false; }
        return true;
    }

    ////判断传入的头像数据是否有效
    public bool ValidSelfAvatar(SelfAvatar avatar)
    {
        if (avatar == null) { return false; }
        return ValidAvatarByIconType(avatar.iAvatarIconType);
    }
    #endregion

    #region NEW头像
    //请求头像提示
	public void RequestSetHint()
	{
	    // Recomputes both flags from m_kNewAvatar before sending. If the list is empty, the flags
	    // received from the server are kept.
	    SetNewFlag();

        GameEvent newbieMsg = new GameEvent();
		newbieMsg.intparam = new List<int>();
		// The flags are sent as 0 or 1, icon first and frame second.
		newbieMsg.intparam.Add(System.Convert.ToInt32(m_bNewAvatarIcon));
		newbieMsg.intparam.Add(System.Convert.ToInt32(m_bNewAvatarFrame));

		Game.Instance().GetNetMsgSender().Send(newbieMsg, ProtocolType.CS_AVATAR_HINT);
	}

	////收到新头像提示信息
	void OnGetAvatarHint(int iMsgType, MemoryStream kStream)
	{
		SCAvatarHint kMsg = (SCAvatarHint)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCAvatarHint));
		if (kMsg == null) { return; }

		// The server's values overwrite any flags computed locally. SetNewFlag can change them
		// again later.
		m_bNewAvatarIcon = kMsg.bNewAvatarIcon;
		m_bNewAvatarFrame = kMsg.bNewAvatarFrame;
	}

    //获取是否有红点
	public bool HasNotice()
	{
        // No red dot while the avatar module is closed, whatever the flags hold.
        if (!SYSInfoSystem.Instance().IsOpened((int)EOpenModule.EOM_Avatar))
            return false;
		return m_bNewAvatarIcon || m_bNewAvatarFrame;
	}

    //返回new标记
    public bool GetNewAvatarIconFlag()
	{
		return m_bNewAvatarIcon;
	}
    public bool GetNewAvatarFrameFlag()
	{
		return m_bNewAvatarFrame;
	}

    ////如果没有新头像了则取消提示
	public void ResetNewFlag(int nType)
	{
        // Does nothing while any new avatar is still unseen. EAIT_ROLE clears the icon flag and
        // EAIT_CARD clears the frame flag.
        if (m_kNewAvatar.Count > 0) { return; }
        switch((EAvatarIconType)nType)
		{
		    case EAvatarIconType.EAIT_ROLE:
                if (m_bNewAvatarIcon) { m_bNewAvatarIcon = false; }
			    break;
		    case EAvatarIconType.EAIT_CARD:
                if (m_bNewAvatarFrame) { m_bNewAvatarFrame = false; }
			    break;
		}
	}
    #endregion

    #region NEW头像框
    /// <summary>
    /// With bFlag true and an empty list, it returns early so the server's hint flags survive. With
    /// bFlag false, it always recomputes, so both flags drop to false once the list is empty. Ids
    /// without a CSV row are not counted.
    /// </summary>
    void SetNewFlag(bool bFlag = true)
    {
        if (bFlag && m_kNewAvatar.Count == 0) { return; }
        int nIconCount = 0;
        int nFrameCount = 0;
        for (int i = 0; i < m_kNewAvatar.Count; ++i )
        {
            CSVAvatar.Item csvItem = CSVAvatar.Instance().GetItem(m_kNewAvatar[i]);
            if (csvItem == null) { continue; }
            switch ((EAvatarType)csvItem.nType)
            {
                case EAvatarType.EAT_ICON:
                    nIconCount++;
                    break;
                case EAvatarType.EAT_FRAME:
                    nFrameCount++;
                    break;
            }
        }
        m_bNewAvatarIcon = nIconCount > 0;
        m_bNewAvatarFrame = nFrameCount > 0;
    }

    //获得新头像
    void OnAddNewAvatar()
    {
        GameEvent kMsg = PlayerData.Instance().GetGameEvent();
        // Reads the current event from PlayerData instead of taking a parameter. intparam[0] is
        // the avatar CSV id.
        if (kMsg.eventtype != GameEventType.GET_CARD_AVATAR || kMsg.intparam.Count < 1) { return; }

        // An id is added only once, so repeated events do not grow the list.
        if (!m_kNewAvatar.Contains(kMsg.intparam[0]))
        {
            m_kNewAvatar.Add(kMsg.intparam[0]);
            SetNewFlag();
        }
    }

    //得到分解头像
    void OnDecomposeAvatar()
    {
        GameEvent kMsg = PlayerData.Instance().GetGameEvent();
        if (kMsg.eventtype != GameEventType.DECOMPOSE_USELESS || kMsg.intparam.Count < 1) { return; }

        CSVAvatar.Item csvItem = CSVAvatar.Instance().GetItem(kMsg.intparam[0]);
        if (csvItem == null) { return; }

        string stType = string.Empty;
        // Types other than icon or frame leave the type label empty, but the notice is still
        // shown.
        switch ((EAvatarType)csvItem.nType)
        {
            case EAvatarType.EAT_ICON:
                stType = ConstString.UI_Player_Avatar_Tip02;
                break;
            case EAvatarType.EAT_FRAME:
                stType = ConstString.UI_Player_Avatar_Tip03;
                break;
        }

        // Fills the notice with the type label, the avatar name and a description of the decompose
        // reward.
        string info = string.Format(ConstString.UI_Player_Avatar_Tip06, stType, csvItem.strName, SYSInfoSystem.Instance().GetResourceNumDesc(csvItem.strDecomposeReward));
        SYSInfoSystem.Instance().AddUIMessageNotice(info);
    }
    #endregion

    #region 资源获取
    //通过头像类型和参数获取头像
    public string GetAvatarIconTex(int subType, int nParam)
    {
        string texPath = string.Empty;

        // For cards, nParam is a card id. For role and normal icons, it is an avatar CSV id. Any
        // other type returns an empty path.
        switch((EAvatarIconType)subType)
        {
            case EAvatarIconType.EAIT_CARD:
                CSVCard.Item csvCard = CSVCard.Instance().GetItem(nParam);
                if (csvCard != null)
                {
                    texPath = csvCard.strSprite;
                }
                else
                {
                    // A fixed placeholder texture is used when the card id is unknown, so the UI
                    // still has a sprite to load.
                    texPath = "UITexture/card_list/who";
                    Debug.LogError("Can not find CSVCard id: " + nParam);
                }
                break;
            case EAvatarIconType.EAIT_ROLE:
            case EAvatarIconType.EAIT_NORMAL:
                texPath = GetAvatarTex(nParam);
                break;
        }

        return texPath;
    }

    //通过ID读取头像文件路径
    public string GetAvatarTex(int csvid)
    {
        CSVAvatar.Item csvItem = CSVAvatar.Instance().GetItem(csvid);
        if (csvItem == null) // not found
        {
            Debug.LogError("Can not find CSVAvatar id: " + csvid);
            return string.Empty;
        }
        return csvItem.strAvatar;
    }

    //通过ID 和 Index读取vscv文件
    public int GetAvatarCsvIdByIndex(int nType, int nIndex)
    {
        // Scans the whole table and returns the first row with matching type and index, or -1 if
        // none matches. Only one row per type and index pair is expected to match.
        int nID = -1;
        foreach (var item in CSVAvatar.Instance().m_kItems)
        {
            if (item.Value.nIndex == nIndex && item.Value.nType == nType)
            {
                nID = item.Value.id;
                break;
            }
        }
        return nID;
    }
    #endregion

    #region UI头像功能
    ////解析头像
    public UIPlayerAvatarIcon.PlayerAvatarIconData ParseAvatarIconData(SelfAvatar avatarInfo)
    {
        // A null input gives null. An invalid type is replaced by the role avatar at icon index 0.
        // Only the local variable is reassigned, so the caller's object is not changed.
        if (avatarInfo == null) { return null; }
        if (!ValidAvatarByIconType(avatarInfo.iAvatarIconType))
        {
            avatarInfo = GetDefultAvatar(0, (int)EAvatarIconType.EAIT_ROLE);
        }

        int nIcon = avatarInfo.iAvatarIcon;
        int nIconType = avatarInfo.iAvatarIconType;
        int nFrame = avatarInfo.iAvatarFrame;

        UIPlayerAvatarIcon.PlayerAvatarIconData uiData = new UIPlayerAvatarIcon.PlayerAvatarIconData();
        uiData.nIconCsvId = nIcon;
        // For role and normal icons, the displayed type comes from the CSV row's nSubType, and a
        // mismatch is only logged. If the row is missing or is not an icon, nIconType is left
        // unset.
        if (nIconType == (int)EAvatarIconType.EAIT_NORMAL ||
            nIconType == (int)EAvatarIconType.EAIT_ROLE)
        {
            CSVAvatar.Item csvIconItem = CSVAvatar.Instance().GetItem(nIcon);
            if (csvIconItem != null && (EAvatarType)csvIconItem.nType == EAvatarType.EAT_ICON)
            {
                uiData.nIconType = csvIconItem.nSubType;
                if (nIconType != csvIconItem.nSubType)
                {
                    Debug.LogError("error avatar data:  icon " + nIcon + '|' + nIconType);
                }
            }
        }
        else
        {
            uiData.nIconType = nIconType;
        }

        CSVAvatar.Item csvFrameItem = CSVAvatar.Instance().GetItem(nFrame);
        // A missing frame, or an id that points to a non-frame row, falls back to the default
        // frame row.
        if (csvFrameItem != null && (EAvatarType)csvFrameItem.nType == EAvatarType.EAT_FRAME)
        {
            uiData.nFrameCsvId = csvFrameItem.id;
        }
        else
        {
            Debug.Log("error avatar data: frame " + nFrame);
            uiData.nFrameCsvId = GetAvatarCsvIdByIndex((int)EAvatarType.EAT_FRAME, DEFULT_FRAME_INDEX);
        }
        return uiData;
    }

    //头像列表
    public List<object> GetAllAvatarIconUIData()
    {
        // The list is ordered as follows: the role avatar always comes first, then normal icons
        // sorted, then card avatars sorted. Every entry shows the current frame, so the preview
        // matches the equipped frame.
        UIPlayerAvatarIcon.PlayerAvatarIconData currentData = ParseAvatarIconData(GetSelfAvatarData());
        if (currentData == null) { return null; }

        List<object> uiDataList = new List<object>();
        //角色头像到服务器上特殊处理
        int nPlayerAvatarCsvId = GetAvatarCsvIdByIndex((int)EAvatarType.EAT_ICON, PlayerData.Instance().GetCharAvatarID());
        UIPlayerAvatarIcon.PlayerAvatarIconData playerAvatarData = new UIPlayerAvatarIcon.PlayerAvatarIconData();
        playerAvatarData.nIconCsvId = nPlayerAvatarCsvId;
        playerAvatarData.nIconType = (int)EAvatarIconType.EAIT_ROLE;
        playerAvatarData.nFrameCsvId = currentData.nFrameCsvId;
        playerAvatarData.bCollected = IsCollected(nPlayerAvatarCsvId);
        playerAvatarData.bSingle = false;
        // Only the CSV id is compared here; the icon type is not checked.
        playerAvatarData.bCurSelect = nPlayerAvatarCsvId == currentData.nIconCsvId;
        uiDataList.Add(playerAvatarData);

        List<object> avatarIconDatas = new List<object>();
        foreach (KeyValuePair<int, CSVAvatar.Item> csvItem in CSVAvatar.Instance().m_kItems)
        {
            if (csvItem.Value.nType == (int)EAvatarType.EAT_ICON
                && csvItem.Value.nSubType == (int)EAvatarIconType.EAIT_NORMAL)
            {
                UIPlayerAvatarIcon.PlayerAvatarIconData avatarData = new UIPlayerAvatarIcon.PlayerAvatarIconData();
                avatarData.nIconCsvId = csvItem.Value.id;
                avatarData.nIconType = csvItem.Value.nSubType;
                avatarData.nFrameCsvId = currentData.nFrameCsvId;
                avatarData.bNew = m_kNewAvatar.Contains(csvItem.Value.id);
                // An avatar in the new list counts as collected even before its bit is set in the
                // collect array.
                avatarData.bCollected = m_kNewAvatar.Contains(csvItem.Value.id) || IsCollected(csvItem.Value.id);
                avatarData.bSingle = false;
                avatarData.bCurSelect = csvItem.Value.id == currentData.nIconCsvId;
                avatarData.nSort = csvItem.Value.id;
                avatarIconDatas.Add(avatarData);
            }
        }

        if (avatarIconDatas.Count > 0)
        {
            avatarIconDatas.Sort(CompareFunc);
            uiDataList.AddRange(avatarIconDatas);
        }
        
        //卡牌头像
        List<int> nCardPhotoList = Singleton<SYSCardSystem>.Instance().GetCardPhotoList(null, null, null, null, null, 
                                                                               Singleton<SYSCardSystem>.Instance().GetAllAvatarCSVCardList());
        // Cleared on each call, because the dictionary is rebuilt from scratch for deduplication.
        dicCardIcon.Clear();
        List<object> sortCardData = new List<object>();
        for (int i = 0; i < nCardPhotoList.Count; i++)
        {
            string sCardIcon = string.Empty;
            if (!CSVCard.Instance().GetSprite(nCardPhotoList[i], out sCardIcon)) { continue; }

            UIPlayerAvatarIcon.PlayerAvatarIconData data = new UIPlayerAvatarIcon.PlayerAvatarIconData();
            data.nIconCsvId = nCardPhotoList[i];
            data.nIconType = (int)EAvatarIconType.EAIT_CARD;
            data.nFrameCsvId = currentData.nFrameCsvId;
            data.bCollected = Singleton<SYSCardSystem>.Instance().Collected(nCardPhotoList[i]);
            data.bSingle = false;
            data.bCurSelect = currentData.nIconType == (int)EAvatarIconType.EAIT_CARD && nCardPhotoList[i] == currentData.nIconCsvId;
            // Earlier cards in the photo list get larger nSort values. For example, with 5 cards,
            // index 0 gets 5 and index 4 gets 1, so earlier cards sort first within the same
            // collected state.
            data.nSort = nCardPhotoList.Count - i;
            // Special cards are all kept. Other cards sharing a sprite path collapse into one
            // entry. The first card wins unless a later card with the same sprite is collected, in
            // which case the later card replaces it. Cards with no sprite are skipped.
            if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(nCardPhotoList[i]) == 1)
            {
                sortCardData.Add(data);
            }
            else if (sCardIcon != string.Empty)
            {
                if (!dicCardIcon.ContainsKey(sCardIcon))
                {
                    dicCardIcon.Add(sCardIcon, data);
                }
                else
                {
                    if (data.bCollected)
                    {
                        dicCardIcon[sCardIcon] = data;
                    }
                }
            }

        }
        foreach (var data in dicCardIcon)
        {
            sortCardData.Add(data.Value);
        }
        //点击头像卡牌列表排序修改
        sortCardData.Sort(CompareFunc);
        uiDataList.AddRange(sortCardData);

        return uiDataList;
    }

    /// <summary>
    /// Sorts in descending order, with collected entries first. Collected entries get 10000 added
    /// to nSort. For example, collected nSort 5 becomes 10005, which ranks above uncollected nSort
    /// 20. This assumes nSort stays below 10000.
    /// </summary>
    int CompareFunc(object icon1, object icon2)
    {
        UIPlayerAvatarIcon.PlayerAvatarIconData dataA = icon1 as UIPlayerAvatarIcon.PlayerAvatarIconData;
        UIPlayerAvatarIcon.PlayerAvatarIconData dataB = icon2 as UIPlayerAvatarIcon.PlayerAvatarIconData;

        if (dataA == null && dataB != null) { return 0; }
        if (dataA == null) { return -1; }
        if (dataB == null) { return 1; }

        int aSortValue = dataA.bCollected ? dataA.nSort + 10000 : dataA.nSort;
        int bSortValue = dataB.bCollected ? dataB.nSort + 10000 : dataB.nSort;

        return bSortValue - aSortValue;
    }

    //头像框列表
    public List<object> GetAllAvatarFrameUIData()
    {
        UIPlayerAvatarIcon.PlayerAvatarIconData currentData = ParseAvatarIconData(GetSelfAvatarData());
        if (currentData == null) { return null; }

        List<object> uiDataList = new List<object>();
        // One entry per frame row, each paired with the current icon so the preview shows the
        // player's own avatar.
        foreach (KeyValuePair<int, CSVAvatar.Item> csvItem in CSVAvatar.Instance().m_kItems)
        {
            if (csvItem.Value.nType == (int)EAvatarType.EAT_FRAME)
            {
                UIPlayerAvatarIcon.PlayerAvatarIconData data = new UIPlayerAvatarIcon.PlayerAvatarIconData();
                data.nFrameCsvId = csvItem.Value.id;
                data.nIconCsvId = currentData.nIconCsvId;
                data.nIconType = currentData.nIconType;
                data.bNew = m_kNewAvatar.Contains(csvItem.Value.id);
                data.bCollected = m_kNewAvatar.Contains(csvItem.Value.id) || IsCollected(csvItem.Value.id);
                data.bSingle = false;
                data.bCurSelect = currentData.nFrameCsvId == csvItem.Value.id;
                data.nSort = csvItem.Value.id;
                uiDataList.Add(data);
            }
        }

        uiDataList.Sort(CompareFunc);

        return uiDataList;
    }

    ////判断是否是已经收集了的头像
    public bool IsCollected(int nCsvId)
    {
        // Returns false for an unknown CSV id, or for a type that is neither icon nor frame.
        if (m_kIconCollectArray == null) { return false; }

        int nIndex = 0;
        CSVAvatar.Item csvItem = CSVAvatar.Instance().GetItem(nCsvId);
        if (csvItem == null) { return false; }

        bool isCollected = false;
        nIndex = csvItem.nIndex;
        switch ((EAvatarType)csvItem.nType)
        {
            case EAvatarType.EAT_ICON:
                isCollected = BitOperator.GetBitFlag(m_kIconCollectArray, nIndex);
                break;
            case EAvatarType.EAT_FRAME:
                isCollected = BitOperator.GetBitFlag(m_kFrameCollectArray, nIndex);
                break;
        }

        return isCollected;
    }

    //收到服务器新头像/分享卡片
    public void SetCollectArray(int nCsvId)
    {
        if (m_kIconCollectArray == null || m_kFrameCollectArray == null) { return; }
        // Acts only on ids that are still in the new list. Any other id leaves the bit arrays
        // unchanged.
        if (!m_kNewAvatar.Remove(nCsvId)) { return; }
        // False forces a recompute, so the hint flags clear once the last new avatar is removed.
        SetNewFlag(false);

        int nIndex = 0;
        CSVAvatar.Item csvItem = CSVAvatar.Instance().GetItem(nCsvId);
        if (csvItem != null) { nIndex = csvItem.nIndex; }
        if (csvItem == null) { return; }
        switch ((EAvatarType)csvItem.nType)
        {
            case EAvatarType.EAT_ICON:
                // Marks the avatar's nIndex bit as collected in the array that matches its type.
                BitOperator.SetBitFlag(m_kIconCollectArray, nIndex, true);
                break;
            case EAvatarType.EAT_FRAME:
                BitOperator.SetBitFlag(m_kFrameCollectArray, nIndex, true);
                break;
        }
    }
    #endregion
}
