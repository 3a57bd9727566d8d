/*
 * Keeps one instance of each full-screen interface type in a pool indexed by its FULLSCREENUI
 * value, and tracks their display order in a list whose last element is the visible top. ShowUI
 * pushes or raises a type and hides the previous top. It then reuses or loads the type's prefab
 * through the name table that Init fills, passes parameters to its UIScriptBase, and decides
 * whether the scene's main camera should render. CloseUI removes the type, destroys its object and
 * reactivates the new top. Popups outside that stack, such as message boxes, confirm dialogs and
 * card lists, are loaded directly and guarded by boolean flags that only their matching close
 * methods clear. The remaining members attach shared widgets under parents at fixed z offsets and
 * gray out or re-enable controls.
 */
using sanguoprotocol;
using System;
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace

public class UIManager : Singleton<UIManager>
{
    /// <summary>
    /// Interface to return to from the main screen. SetLastShowUI picks it from the stack. ShowUI
    /// resets it to UI_MAIN, and m_nLasUIParam1 to 0, as soon as that same interface is shown
    /// again, so it is remembered only until it is reopened.
    /// </summary>
    public FULLSCREENUI m_kLastShowUI;
    /// <summary>
    /// Extra value kept alongside m_kLastShowUI. SetLastUIParams writes it, and ShowUI zeroes it
    /// when the remembered interface is shown.
    /// </summary>
    public int m_nLasUIParam1;

    /// <summary>
    /// Each of these flags is set by a Show method and cleared only by its matching close method,
    /// which the popup has to call. Until then the guarded Show methods return null instead of
    /// loading a second copy.
    /// </summary>
    private bool m_bIsSelectCardOpen;
    private bool m_bIsSelectWeaponOpen;
    private bool m_bIsAskConfirmOpen;
    private bool m_bIsFriendListOpen;

    private bool m_bIsTeamBattleOpen;
    private bool m_bIsTeamBattleWaiting;
    /// <summary>
    /// Public, so other code can read or set it directly. ShowMessageUI sets it, OnCloseMessageUI
    /// clears it, and GetTopUI reads it to decide whether to search the popups by name.
    /// </summary>
    public bool m_bIsMessageOpen = false;
    private bool m_bIsZhanliUpOpen;
    private bool m_bIsChatUIOpen;

    /// <summary>
    /// Holds Camera.main only while ControlMainCamera has it disabled. A non-null value means this
    /// class still has to re-enable the camera. Clearing it after re-enabling makes the next
    /// flagged interface fetch Camera.main afresh.
    /// </summary>
    private Camera _mainCamera;

    private bool m_bLevelInfoOpen;

    private bool m_bRepeatResultOpen;

    /// <summary>
    /// Single notice object reused by every ShowNoticeUI call. It is not in the pool, so ClearUI
    /// does not destroy it.
    /// </summary>
    private GameObject m_kNoticeUI;

    /// <summary>
    /// Prefab resource path for each full-screen type, filled by Init. CreateObj reads it with the
    /// indexer, which throws KeyNotFoundException for a type that has no entry.
    /// </summary>
    public Dictionary<FULLSCREENUI, string> m_strPrefabName = new Dictionary<FULLSCREENUI, string>();

    public float m_fSpecailUIScale = 1.1833333f;

    /// <summary>
    /// Display order of the stacked full-screen types, oldest first. ShowUI removes a type before
    /// appending it, so each type appears at most once and the last element is the current top.
    /// </summary>
    private readonly List<FULLSCREENUI> m_fullScreenUIStack = new List<FULLSCREENUI>();
    /// <summary>
    /// One slot per FULLSCREENUI value, holding that type's live object or null. Interfaces hidden
    /// by ShowUI stay here inactive; only CloseUI, DestroyObj and ClearUI empty a slot.
    /// </summary>
    private readonly GameObject[] m_kUIObjPool = new GameObject[BaseDefine.FULLSCREENUI_TYPE_MAX_NUM];

    #region ui控制
    /// <summary>
    /// Types flagged true count as opened from the main screen. ControlMainCamera turns the scene
    /// camera off while one of them is the stack top, and SetLastShowUI only remembers flagged
    /// types.
    /// </summary>
    private readonly bool[] FULLSCREEN_UI_FROM_MAIN = new bool[BaseDefine.FULLSCREENUI_TYPE_MAX_NUM];

    #region 以Main为跳出点的界面 不加到LastList中

    /// <summary>
    /// Types flagged true are skipped by SetLastShowUI even when they are also in
    /// FULLSCREEN_UI_FROM_MAIN, so they are never remembered as the last interface.
    /// </summary>
    private readonly bool[] FULLSCREEN_UI_NOT_IN_LAST_LIST = new bool[BaseDefine.FULLSCREENUI_TYPE_MAX_NUM];
    #endregion


    /// <summary>
    /// Fills both flag tables. Every type not listed keeps the array default of false; UI_MAIN is
    /// one of them, so the main camera stays enabled while UI_MAIN is the top.
    /// </summary>
    public UIManager()
	{
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_TUITU] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_TECH] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_LOTTERY_CARD] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CARD_BROWSE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_PICK_FIRST_CARD] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_ADVENTURE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_PLAYER_RESOURCE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Activity_RichCardInfo] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_SHOP] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CARD_SHOP] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_ACTIVITY_BASE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_RES_PRODUCE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_RES_PRODUCE_TASK] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_BOSS_CHALLENGE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CHAT] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CupCountry_Harassing] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CupCountry_Event] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CupCountry_Rank] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CONFIG] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_REMOTE_PLAYER] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CARD_SMRITI] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_LOTTERY_STONE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_DEFEAT_GUIDE] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Weapon] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Invite] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Inherit_Set] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Weapon] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_LotteryWeapon] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_SMarket] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Ranking] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Guild_Info] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Guild_Tech] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Guild_Activity] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_TopCompetitorChampion] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Dispatch] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Event] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_BattleRecord_Center] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Common_Reward] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Comment] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_BattleRecordDetail] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_ChangeTroop] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Kungfu_Fight] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Rune_System] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_WebView] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_RuneLevel] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Main_City_Event] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Main_City_Event_Tip] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_BattleRecordComment] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Play_Daily] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Play_Competitive] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Activity_ZhengTao_Calendar] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_Player_Avatar_Config] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_CupCountry_KingWill] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_HELP] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_LotteryBorder] = true;
        FULLSCREEN_UI_FROM_MAIN[(int)FULLSCREENUI.UI_BattleRecordRewards] = true;

        // UI_REMOTE_PLAYER is in both tables. On top it disables the main camera like the other
        // flagged types, but SetLastShowUI passes over it and keeps looking lower in the stack.
        FULLSCREEN_UI_NOT_IN_LAST_LIST[(int)FULLSCREENUI.UI_REMOTE_PLAYER] = true;
    }

    #endregion

    #region 全屏界面
    /// <summary>
    /// Popup object names that GetTopUI searches with GameObject.Find, in this order. The "(Clone)"
    /// suffix is the name Unity gives an instantiated prefab, so these match loaded instances, not
    /// assets. The notice is listed first, so while it exists it is returned before any message or
    /// selection box.
    /// </summary>
    private static readonly String[] m_strSpecialUI = { "UI_NOTICE_Prefab(Clone)",
                                                        "UI_MessageBox_Prefab(Clone)",
                                                        "UI_MessageBox_Confirm_Prefab(Clone)",
                                                        "UI_CARD_SELECT_LIST_Prefab(Clone)",
                                                        "UIWeaponListPrefab(Clone)"};
    #endregion
    /// <summary>
    /// Registers the prefab path for each full-screen type. Dictionary.Add throws ArgumentException
    /// on a key already present, so this must run only once per instance. A type shown before its
    /// entry exists fails inside ShowUI, which logs the exception and returns null.
    /// </summary>
    public void Init()
    {
        m_strPrefabName.Add(FULLSCREENUI.UI_MAIN, "UI/UI_MAIN_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TUITU, "UI/UI_TUITU_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BUDUI, "UI/UI_Budui_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TECH, "UI/UI_TECH_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_LOTTERY_CARD, "UI/UI_CARD_LOTTERY_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CARD_BROWSE, "UI/UI_CARD_BROWSE_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_PICK_FIRST_CARD, "UI/UI_PICK_FIRST_CARD_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_ADVENTURE, "UI/UI_ADVENTURE_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_RES_PRODUCE, "UI/UI_RES_PRODUCE_SYS_NEW_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_RES_PRODUCE_TASK, "UI/UI_RES_PRODUCE_TASK");
        m_strPrefabName.Add(FULLSCREENUI.UI_BOSS_CHALLENGE, "UI/UI_Challenge_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_PLAYER_RESOURCE, "UI/UI_PLAYER_RESOURCE_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_SHOP, "UI/UI_store_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CONVERSATION, "UI/UI_CONVERSATION_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Dialog, "UI/UI_DIALOG_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CARD_SHOP, "UI/UI_CARD_SHOP_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_HELP, "UI/UI_HELP_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_ACTIVITY_BASE, "UI/UI_HuoDong_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_ACTIVITY_GOLD_CARD, "UI/UI_ACTIVITY_SJK_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_DEFEAT_GUIDE, "UI/UI_DEFEAT_GUIDE_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_FRIEND, "UI/UI_Friend_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_MAIL, "UI/UI_Mail_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CHAT, "UI/UI_Chat_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CONFIG, "UI/UI_CONFIG_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_REMOTE_PLAYER, "UI/UI_REMOTEPLAYERINFO_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CARD_SMRITI, "UI/UI_SMRITI_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_LOTTERY_STONE, "UI/UI_LotteryStone_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_YellowBattle, "UI/UI_YellowBattle_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Evaluate, "UI/UI_Evaluate_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Rebate, "UI/UI_Rebate_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_AdvStar, "UI/UI_AdvanceStar_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_FiveStarView, "UI/UI_FiveStar_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Weapon, "UI/UI_Weapon_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Invite, "UI/UI_Invite_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_RichCard, "UI/UI_Activity_RichCard_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Inherit_Set, "UI/UI_Inherit_Set_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_LotteryWeapon, "UI/UI_Lottery_Weapon_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_SMarket, "UI/UI_SMarket_New_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Ranking, "UI/UI_Ranking_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_List, "UI/UI_Guild_List");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_Info, "UI/UI_Guild_Info");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_Tech, "UI/UI_Guild_Tech");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_Activity, "UI/UI_Guild_Activity");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_Member, "UI/UI_Guild_Member");
        m_strPrefabName.Add(FULLSCREENUI.UI_Competitor, "UI/UI_Competitor_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopCompetitor, "UI/UI_TopCompetitor_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopCompetitorRoom, "UI/UI_TopCompetitor_Room_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopCompetitorTeamView, "UI/UI_TopCompetitorTeamView_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopCompetitorChampion, "UI/UI_TopCompetitor_Champion_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupTeam, "UI/UI_TeamView_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_WarSituation, "UI/UI_WarSituation_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Dispatch, "UI/UI_Dispatch_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Event, "UI/UI_Event_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_KakaoFriend, "UI/UI_KakaoInvite_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_KakaoRank, "UI/UI_KaKaoRanking_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_KakaoFlaunt, "UI/UI_KAKAOFlaunt_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_Scene, "UI/UI_Guild_Scene");
        m_strPrefabName.Add(FULLSCREENUI.UI_FiveCards, "UI/UI_FiveCards_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Card_Operation, "UI/UI_Card_Operation_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Weapon_Operation, "UI/UI_Weapon_Operation_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Robot, "UI/UI_Robot_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_War, "UI/UI_GuildWar_Info_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_War_Join, "UI/UI_Guild_WarJoin_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_War_Compition, "UI/UI_GuildWar_Competition_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Guild_War_Battle, "UI/UI_Guild_War_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_EquipmentUpgrade, "UI/UI_EquipmentUpgrade_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_Equipment, "UI/UI_Activity_Equipment_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_Equipment_Finish, "UI/UI_Activity_Equipment_Finish_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_ACTIVITY_ZhengTao, "UI/UI_ACTIVITY_ZhengTao_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Line, "UI/UI_LineFriend_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_GuildNotice, "UI/UI_Guild_Notice");
        m_strPrefabName.Add(FULLSCREENUI.UI_NAV, "UI/UI_NAV_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TrainingBookStore, "UI/UI_TrainingBookStore_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CardPhoto, "UI/UI_Card_PhotoAlbum_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_SetGuildIcon, "UI/UI_Guild_SetGuildIcon_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_NormalGiftPackage, "UI/UI_GiftPackage_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_DailySign, "UI/UI_DailySign_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecord_Center, "UI/UI_BattleRecord_Center_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecord_Player, "UI/UI_BattleRecord_MyReplay_Prefab");
        
        m_strPrefabName.Add(FULLSCREENUI.UI_USA_facebook, "UI/UI_USA_facebook_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_RichCardInfo, "UI/UI_Activity_LevelInfo_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Troop, "UI/UI_Troop_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_Harassing, "UI/UI_CupCountry_Harassing_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_Event, "UI/UI_CupCountry_Event_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_Rank, "UI/UI_CupCountry_Rank_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Ann, "UI/UI_ANN_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_RewardTex, "UI/UI_Reward_Tex_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_WorldCup_Team, "UI/UI_WorldCup_CreateTeam_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_PLAYER_RETURN, "UI/UI_OldPlayer_Prefab");
        //玩家回归活动
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_Advertisement, "UI/UI_Activity_Advertisement_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Common_Reward, "UI/UI_Common_Reward_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CHAR_INFO, "UI/UI_Char_Info_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_TopTeam_TeamComment, "UI/UI_TopTeam_TeamComment_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopTeam_BattleResult, "UI/UI_TopTeam_BattleResult_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopTeam_TeamInfo, "UI/UI_TopTeam_TeamInfo_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_StoneReset, "UI/UI_StoneReset_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BookSelect, "UI/UI_Book_Select_List_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Comment, "UI/UI_Comment_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecordFilter, "UI/UI_BattleRecordFilter_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_PublishBattleRecord, "UI/UI_PublishBattleRecord_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecordRewards, "UI/UI_BattleRecordRewards_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecordDetail, "UI/UI_BattleRecordDetail_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_ChangeTroop, "UI/UI_BUDUI_SELECT_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Kungfu_Lobby, "UI/UI_Kungfu_Lobby");
        m_strPrefabName.Add(FULLSCREENUI.UI_Kungfu_Fight, "UI/UI_Kungfu_Fight_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Kungfu_Budui, "UI/UI_Yanwu_Budui_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_WebView, "UI/UI_WebView_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_RuneLevel, "UI/UI_RuneLevel_Prefab");
         m_strPrefabName.Add(FULLSCREENUI.UI_Buzhen_New, "UI/UI_BUZHEN_NEW_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Rune_System, "UI/UI_Rune_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_RuneOperation, "UI/UI_Rune_Operation_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CashGiftBag_Reminder, "UI/UI_CashGiftBag_Reminder_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_BuyPluralGoods, "UI/UI_BuyPluralGoods_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Jiuyan, "UI/UI_Jiuyan_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Main_City_Event, "UI/UI_Main_City_Event_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Main_City_Event_Tip, "UI/UI_Main_City_Event_Tip_Prefab");
        
        //new battle report update
        m_strPrefabName.Add(FULLSCREENUI.UI_BattleRecordComment, "UI/UI_BattleRecord_Comment_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_InternalAffairs, "UI/UI_CupCountry_InternalAffairs_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_BuyAnswerCount, "UI/UI_BuyAnswerCount_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Arena_Info, "UI/UI_Arena_Info_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Play_Daily, "UI/UI_Play_Daily_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Play_Competitive, "UI/UI_Play_Competitive_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Activity_ZhengTao_Calendar, "UI/UI_Activity_ZhengTao_Calendar_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Player_Avatar_Config, "UI/UI_Player_Avatar_Config_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_TopArena_Info, "UI/UI_TopArena_Info_Prefab");



        m_strPrefabName.Add(FULLSCREENUI.UI_Date, "UI/UI_Date_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_School, "UI/UI_School_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_Keyword, "UI/UI_Keyword_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_KingWill, "UI/UI_CupCountry_KingWill_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_CupCountry_JoinShanZei, "UI/UI_CupCountry_JoinShanZei_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_GeneralTeam_Main, "UI/UI_GeneralTeam_Main_Prefab");
        m_strPrefabName.Add(FULLSCREENUI.UI_GeneralTeam_Invite, "UI/UI_GeneralTeam_Invite_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Bandit, "UI/UI_Bandit_Prefab");

        m_strPrefabName.Add(FULLSCREENUI.UI_Common_Reminder, "UI/UI_Common_Reminder_Prefab"); //通用提示
        m_strPrefabName.Add(FULLSCREENUI.UI_LotteryBorder, "UI/UI_Lottery_Border_Prefab"); //卡牌抽取,退出提示面包
    }

    #region 界面管理
    /// <summary>
    /// Returns the pooled object of the stack top. The result is null when the stack is empty or
    /// that type has no live object.
    /// </summary>
    public GameObject GetStackTopUIObj()
    {
        if (m_fullScreenUIStack.Count == 0)
        {
            return null;
        }
        return GetUIObject(m_fullScreenUIStack[m_fullScreenUIStack.Count - 1]);
    }

    /// <summary>
    /// Same lookup as GetStackTopUIObj but returns the type. An empty stack gives UI_NONE, so
    /// callers can compare without checking the count first.
    /// </summary>
    public FULLSCREENUI GetStackTopUIType()
    {
        if (m_fullScreenUIStack.Count == 0)
        {
            return FULLSCREENUI.UI_NONE;
        }
        return m_fullScreenUIStack[m_fullScreenUIStack.Count - 1];
    }

    /// <summary>
    /// With checkActive true, an interface counts as open only if its pooled object exists and is
    /// itself active. An interface that ShowUI hid under another one therefore reports false here
    /// but true through IsUIOpened.
    /// </summary>
    public bool IsUIOpen(FULLSCREENUI uiType, bool checkActive = true)
    {
        return m_kUIObjPool[(int)uiType] != null && (!checkActive || m_kUIObjPool[(int)uiType].activeSelf);
    }

    /// <summary>
    /// Reports only whether a pooled object exists, active or hidden.
    /// </summary>
    public bool IsUIOpened(FULLSCREENUI uiType)
    {
        return IsUIOpen(uiType, false);
    }
    /// <summary>
    /// True when any stacked type other than UI_MAIN has an active object. Interfaces hidden by a
    /// later ShowUI do not count, so after default hides only the top qualifies. activeSelf is read
    /// without a null check, so each stacked type is expected to have a pooled object.
    /// </summary>
    public bool AnyFullSceenUIOpen()
    {
        foreach (FULLSCREENUI uiType in m_fullScreenUIStack)
        {
            if (uiType != FULLSCREENUI.UI_MAIN && m_kUIObjPool[(int)uiType].activeSelf)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true as soon as one stacked type is not both in allow and active. A listed type
    /// whose object is hidden also fails the test. Example: in [UI_MAIN, UI_CHAT, UI_SHOP], where
    /// UI_SHOP hid UI_CHAT, UI_CHAT already makes the result true. Only a stack made entirely of
    /// active allowed types, or an empty stack, gives false.
    /// </summary>
    public bool AnyNotInListScreenOpen()
    {
        FULLSCREENUI[] allow = new FULLSCREENUI[]
        {
            FULLSCREENUI.UI_MAIN,
            FULLSCREENUI.UI_Dialog, 
            FULLSCREENUI.UI_CONVERSATION, 
            FULLSCREENUI.UI_CHAR_INFO,
            FULLSCREENUI.UI_ADVENTURE, 
            FULLSCREENUI.UI_CHAT,
            FULLSCREENUI.UI_Event
        }; 
        foreach (FULLSCREENUI uiType in m_fullScreenUIStack)
        {
            bool bAllow = false;
            for (int i = 0; i < allow.Length; i++)
            {
                if (uiType == allow[i] && m_kUIObjPool[(int) uiType].activeSelf)
                {
                    bAllow = true;
                    break;
                }
            }
            if (!bAllow)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs after every ShowUI and CloseUI so the scene camera matches the new top. Camera.main is
    /// fetched and disabled only while the cache is null, and re-enabled once when the top stops
    /// being flagged. Example: UI_SHOP over UI_MAIN disables and caches the camera, and UI_TECH
    /// over UI_SHOP changes nothing. After both close, UI_MAIN is on top and unflagged, so the
    /// camera is enabled and the cache cleared.
    /// </summary>
    private void ControlMainCamera()
    {
        FULLSCREENUI nextType = FULLSCREENUI.UI_NONE;
        if (m_fullScreenUIStack.Count > 0)
        {
            nextType = m_fullScreenUIStack[m_fullScreenUIStack.Count - 1];
        }

        // The length test stops a type value at or past the table size from indexing the array.
        // Such a type is treated as unflagged.
        if (FULLSCREEN_UI_FROM_MAIN.Length > (int)nextType && FULLSCREEN_UI_FROM_MAIN[(int)nextType])
        {
            if (_mainCamera == null)
            {
                _mainCamera = Camera.main;
                _mainCamera.enabled = false;
            }
        }
        else
        {
            if (_mainCamera != null)
            {
                _mainCamera.enabled = true;
                _mainCamera = null;
            }
        }
    }

    /// <summary>
    /// 显示全屏界面 所有全屏界面唯一一个入口
    /// </summary>
    /// <param name="uiType">要显示的界面</param>
    /// <param name="bHideFrontUI">是否隐藏前一个界面</param>
    /// <param name="kParent">要绑定的父节点</param>
    /// <param name="nParam1">参数1</param>
    /// <param name="nParam2">参数2</param>
    /// <returns></returns>
    public GameObject ShowUI(FULLSCREENUI uiType, bool bHideFrontUI, GameObject kParent, int nParam1 = 0, int nParam2 = 0)
    {
        // Forwards to the full overload with no string parameters. The new object then moves to
        // kParent's local position shifted by -2 on z. kParent supplies only that position; the
        // object is not reparented.
        GameObject go = ShowUI(uiType, bHideFrontUI, nParam1, nParam2, null, null);
        if (kParent != null && go != null)
            go.transform.localPosition = kParent.transform.localPosition + new Vector3(0, 0, -2);


        return go;
    }

    /// <summary>
    /// 从界面参数生成一个web界面
    /// </summary>
    /// <param name="uiType"></param>
    /// <param name="nParam1"></param>
    /// <param name="nParam2"></param>
    /// <returns></returns>
    public GameObject ShowWebUI(FULLSCREENUI uiType, int nParam1 = 0, int nParam2 = 0)
    {
        // Only UI_ACTIVITY_BASE can turn into a web page. Every other type returns null, and so
        // does UI_ACTIVITY_BASE when a condition fails, so ShowUI(uiType, ...) falls back to the
        // normal prefab.
        switch (uiType)
        {
            case FULLSCREENUI.UI_ACTIVITY_BASE:
                {
                    if (Singleton<SdkInterface>.Instance().Data.WebActivityUrl != null)
                    {
                        int serid = SYSServerSystem.Instance().GetRealServerID();
                        Debug.Log("real server id:" + serid + " " + CSVWebTestServers.Instance().m_kItems.Count);
                        // Passes when the CSVWebTestServers table is empty or contains the current
                        // real server id. Example: if the table lists only other servers, Count !=
                        // 0 and GetItem(serid) == null are both true, so the negation fails and no
                        // web view opens.
                        if (!(CSVWebTestServers.Instance().m_kItems.Count != 0 &&
                                    CSVWebTestServers.Instance().GetItem(serid) == null)
                            )
                        {
                            // On a LAN connection the web view receives an empty string instead of
                            // the SDK's activity URL. The activity post arguments go in as the
                            // second string parameter in both cases.
                            string baseUrl = (!SYSServerSystem.Instance().BeConnectLan)
                            ? Singleton<SdkInterface>.Instance().Data.WebActivityUrl
                            : string.Empty;
                            return ShowUI(FULLSCREENUI.UI_WebView, true, nParam1, nParam2, baseUrl,
                                Singleton<SYSActivitySystem>.Instance().GetActivityPostArgs());
                        }
                    }
                }
                break;
            default:
                break;
        }

        return null;
    }

    public GameObject ShowUI(FULLSCREENUI uiType, int nParam1 = 0, int nParam2 = 0)
    {
        // The web interface is tried first. If ShowWebUI opens UI_WebView, that object is returned
        // and uiType itself is never shown. Otherwise uiType is shown and the current top is
        // hidden.
        GameObject webUI = ShowWebUI(uiType, nParam1, nParam2);
        if (webUI != null)
        {
            return webUI;
        }
        return ShowUI(uiType, true, nParam1, nParam2, null, null);
    }

    /// <summary>
    /// Single entry for full-screen interfaces. It updates the stack and broadcasts the change
    /// before touching the object, then reuses or creates the object, hands over parameters, and
    /// disables the object's own cameras. Frame rate and main camera are adjusted last. Any
    /// exception is logged and returned as null; by then the type may already be the stack top, for
    /// example when its prefab path is missing.
    /// </summary>
    public GameObject ShowUI(FULLSCREENUI uiType, bool bHideFrontUI, int nParam1 = 0, int nParam2 = 0, string strParam1 = null, string strParam2 = null)
    {
        try
        {
            // Name bars are hidden and player movement is stopped for every type except UI_MAIN.
            // CloseUI shows the bars again whatever type it closes.
            if (UIPlayerNameBarMgr.Instance != null)
            {
                if (uiType != FULLSCREENUI.UI_MAIN)
                {
                    UIPlayerNameBarMgr.Instance.ShowAll(false);
                    MessageHelper.Broadcast(MessageName.MN_Stop_PlayerMove);
                }
            }


            // The previous top is deactivated but stays pooled, so closing the new interface can
            // reactivate it. A top whose object has a UIDispatch component stays visible
            // underneath. Passing bHideFrontUI false stacks over a visible interface, as
            // ShowDefeatUI and ShowBuyGoodsUI do.
            if (bHideFrontUI && m_fullScreenUIStack.Count > 0)
            {
                GameObject uiObj = GetUIObject(m_fullScreenUIStack[m_fullScreenUIStack.Count - 1]);
                if (uiObj && uiObj.GetComponent<UIDispatch>() == null)
                    uiObj.SetActive(false);
            }

            // Scene music stops while the web view is shown; CloseUI resumes it.
            if (uiType == FULLSCREENUI.UI_WebView)
            {
                AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
            }

            // Remove then Add moves an already stacked type to the top instead of duplicating it.
            // Removing an absent type does nothing. Example: showing UI_SHOP on [UI_MAIN, UI_SHOP,
            // UI_TECH] gives [UI_MAIN, UI_TECH, UI_SHOP], and UI_TECH has just been hidden.
            m_fullScreenUIStack.Remove(uiType);
            m_fullScreenUIStack.Add(uiType);
            MessageHelper.Broadcast(MessageName.MN_CurrentFullscreenUIChanged, uiType);

            // Showing the remembered interface uses up that memory. Both fields return to UI_MAIN
            // and 0, so the interface is not offered again.
            if (m_kLastShowUI == uiType && uiType != FULLSCREENUI.UI_MAIN)
            {
                m_kLastShowUI = FULLSCREENUI.UI_MAIN;
                m_nLasUIParam1 = 0;
            }

            // A pooled object is reactivated as it is, keeping its state from the earlier opening;
            // only a missing one is loaded. CreateObj returns null for an out-of-range type or an
            // occupied slot, and using that null below ends in the catch.
            GameObject kObject = GetUIObject(uiType);
            if (kObject != null)
            {
                kObject.SetActive(true);
            }
            else
            {
                kObject = CreateObj(uiType);
            }


            // Parameters are delivered on every show, including a reactivation, so a reused
            // interface receives the new values.
            UIScriptBase script = kObject.GetComponent<UIScriptBase>();
            if (script != null)
            {
                script.SetParamData(nParam1, nParam2);
                script.SetStrParamData(strParam1, strParam2);
            }

            #region 加载3D的处理
            // GetComponentInChildren returns a single component, so only the first Camera and the
            // first UICamera found in the interface's hierarchy are disabled.
            Camera camera = kObject.GetComponentInChildren<Camera>();
            if (camera != null)
            {
                camera.enabled = false;
            }

            UICamera uiCamera = kObject.GetComponentInChildren<UICamera>();
            if (uiCamera != null)
            {
                uiCamera.enabled = false;
            }

            #endregion
            // CloseUI passes false here. The camera check runs last because it reads the stack top
            // that was just updated.
            QualityManager.Instance().AdjustTargetFrameRate(true);
            ControlMainCamera();

            return kObject;
        }
        catch(Exception ex)
        {
            Debug.LogError("Show ui error: " + ex);
            return null;
        }
    }

    /// <summary>
    /// Remembers the highest stacked interface that was opened from the main screen and is not
    /// excluded. This happens only when UI_MAIN is at the bottom with something above it. The loop
    /// stops before index 0, so UI_MAIN is never chosen, and if nothing qualifies the old value
    /// stays. Example: [UI_MAIN, UI_SHOP, UI_REMOTE_PLAYER] skips UI_REMOTE_PLAYER and remembers
    /// UI_SHOP.
    /// </summary>
    public void SetLastShowUI()
    {
        if (m_fullScreenUIStack.Count >= 2
            && m_fullScreenUIStack[0] == FULLSCREENUI.UI_MAIN)
        {
            for (int i = m_fullScreenUIStack.Count - 1; i > 0; --i)
            {
                FULLSCREENUI eType = m_fullScreenUIStack[i];
                if (FULLSCREEN_UI_FROM_MAIN[(int)eType] && !FULLSCREEN_UI_NOT_IN_LAST_LIST[(int)eType])
                {
                    m_kLastShowUI = eType;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Drops every full-screen interface at once without going through CloseUI, so nothing is
    /// reactivated and no change is broadcast. Every slot is destroyed and nulled before
    /// FireOnClearUI is called. After that, unused assets are unloaded and a garbage collection is
    /// forced.
    /// </summary>
    public void ClearUI()
    {
        m_fullScreenUIStack.Clear();
        for (int i = 0; i < m_kUIObjPool.Length; ++i)
        {
            GameObject.Destroy(m_kUIObjPool[i]);
            m_kUIObjPool[i] = null;
        }

        MessageDispatcher.Instance().FireOnClearUI();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Closing always destroys the object rather than hiding it, so the next ShowUI of this type
    /// loads a fresh prefab. The new top is reactivated and announced only when bShowFrontUI is
    /// true. That also happens when the closed type was not the top, in which case SetActive(true)
    /// reaches an interface that was already on top.
    /// </summary>
    public void CloseUI(FULLSCREENUI uiType, bool bShowFrontUI)
    {
        if (UIPlayerNameBarMgr.Instance != null)
        {
            UIPlayerNameBarMgr.Instance.ShowAll(true);
        }

        if (uiType == FULLSCREENUI.UI_WebView)
        {
            AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
        }

        // The type leaves the stack before its object is destroyed, so ControlMainCamera below
        // sees the stack without it. If no object is pooled, DestroyObj only logs a warning.
        m_fullScreenUIStack.Remove(uiType);
        
        DestroyObj(uiType);

        FULLSCREENUI nextType = FULLSCREENUI.UI_NONE; 
        if (m_fullScreenUIStack.Count > 0)
        {
            if (bShowFrontUI)
            {
                nextType = m_fullScreenUIStack[m_fullScreenUIStack.Count - 1];
                if (GetUIObject(nextType) != null)
                {
                    GetUIObject(nextType).SetActive(true);
                }
                MessageHelper.Broadcast(MessageName.MN_CurrentFullscreenUIChanged, nextType);
            }
        }


        // Unloading unused assets and forcing a collection after every close lets the destroyed
        // interface's resources be released right away.
        QualityManager.Instance().AdjustTargetFrameRate(false);
        ControlMainCamera();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void CloseUI(FULLSCREENUI uiType)
    {
        CloseUI(uiType, true);
    }

    /// <summary>
    /// Changes the pooled object's active state only when the index is in range, an object exists
    /// and its state differs. In every other case it returns without effect.
    /// </summary>
    private void SetObjActive(FULLSCREENUI uiType, bool bActive)
    { 
        int uiTypeIndex = (int)uiType;
        if (uiTypeIndex >= BaseDefine.FULLSCREENUI_TYPE_MAX_NUM)
            return;

        GameObject kObj = m_kUIObjPool[uiTypeIndex];
        if (kObj == null)
            return;

        if (kObj.activeSelf == bActive)
            return;

        kObj.SetActive(bActive);
    }

    /// <summary>
    /// Object.Destroy takes effect later in the frame, but the slot is cleared at once, so
    /// GetUIObject reports null immediately afterwards.
    /// </summary>
    private void DestroyObj(FULLSCREENUI uiType)
    {
        int uiTypeIndex = (int)uiType;
        if (uiTypeIndex >= BaseDefine.FULLSCREENUI_TYPE_MAX_NUM)
            return;
        GameObject kObj = m_kUIObjPool[uiTypeIndex];
        if (kObj == null)
        {
            Debug.LogWarning("UI: " + uiType + " is null, can not destroy");
            return;
        }
        UnityEngine.Object.Destroy(kObj);
        m_kUIObjPool[uiTypeIndex] = null;
    }

    /// <summary>
    /// Refuses to replace an occupied slot: it logs an error and returns null, so each type has at
    /// most one live object. Otherwise the loaded object is stored in the pool and returned.
    /// </summary>
    private GameObject CreateObj(FULLSCREENUI uiType)
    {
        int uiTypeIndex = (int)uiType;
        if (uiTypeIndex >= BaseDefine.FULLSCREENUI_TYPE_MAX_NUM)
            return null;
        GameObject kObj = m_kUIObjPool[uiTypeIndex];
        if (kObj != null)
        {
            Debug.LogError("Obj pool is contain: " + uiType + " can not create again");
            return null;
        }
        m_kUIObjPool[uiTypeIndex] = ResourceMgr.LoadUIResources(m_strPrefabName[uiType]);
        return m_kUIObjPool[uiTypeIndex];
    }

    /// <summary>
    /// Returns the type's pool slot. The result is null when the slot is empty or the value is at
    /// or past FULLSCREENUI_TYPE_MAX_NUM.
    /// </summary>
    public GameObject GetUIObject(FULLSCREENUI uiType)
    {
        int uiTypeIndex = (int)uiType;
        if (uiTypeIndex >= BaseDefine.FULLSCREENUI_TYPE_MAX_NUM)
        {
            return null;
        }
        GameObject kObj = m_kUIObjPool[(int)uiType];
        if (kObj == null)
            return null;

        return kObj;
    }

    /// <summary>
    /// Closes the adventure interface first, which reactivates the previous top, and only then
    /// broadcasts the result. Listeners therefore run with the adventure slot already empty.
    /// </summary>
    public void CloseAdventureUI(sanguoprotocol.SCAdventureResult kResult)
    {
        CloseUI(FULLSCREENUI.UI_ADVENTURE);
        MessageHelper.Broadcast(MessageName.MN_FinishedAdventure, kResult);
    }

    /// <summary>
    /// Loads at most one level-info popup at a time. CloseLevelInfo only clears the flag and
    /// destroys nothing, so the popup must call it when it goes away; otherwise every later call
    /// returns null.
    /// </summary>
    public GameObject ShowLevelInfoUI()
    {
        if (m_bLevelInfoOpen)
        {
            return null;
        }
        GameObject kUI = ResourceMgr.LoadUIResources("UI/UI_LevelInfo_Prefab");

        m_bLevelInfoOpen = true;
        return kUI;
    }

    public void CloseLevelInfo()
    {
        m_bLevelInfoOpen = false;
    }

    /// <summary>
    /// Same one-at-a-time guard as ShowLevelInfoUI, using m_bRepeatResultOpen and
    /// CloseRepeatResult.
    /// </summary>
    public GameObject ShowRepeatResult()
    {
        if (m_bRepeatResultOpen)
        {
            return null;
        }

        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_RepeatResult_Prefab");
        m_bRepeatResultOpen = true;
        return uiObj;
    }

    public void CloseRepeatResult()
    {
        m_bRepeatResultOpen = false;
    }
    #endregion

    #region 特殊属性界面

    /// <summary>
    /// This and the two card-select methods below share m_bIsSelectCardOpen, so only one of the
    /// three card lists can be open at a time. OnCloseSelectCardUI releases all three. With bNewUI1
    /// true the whole hierarchy moves to GameLayer.UI2 through NGUITools.SetLayer.
    /// </summary>
    public GameObject ShowSelectCardUI(bool bNewUI1 = true)
    {
        if (m_bIsSelectCardOpen)
        {
            return null;
        }
		GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_CARD_SELECT_LIST_Prefab");
        m_bIsSelectCardOpen = true;
        if (bNewUI1)
        {
		    NGUITools.SetLayer(uiObj, GameLayer.UI2);
        }
        return uiObj;
    }

    //渝悟 显示选择卡牌ui
    public GameObject ShowYanwuSelectCardUI()
    {
        if (m_bIsSelectCardOpen)
        {
            return null;
        }
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_YANWU_CARD_SELECT_LIST_Prefab");
        m_bIsSelectCardOpen = true;
        return uiObj;
    }

    public GameObject ShowSimpleSelectCardUI()
    {
        if (m_bIsSelectCardOpen)
        {
            return null;
        }
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_SIMPLE_CARD_SELECT_LIST_Prefab");
        m_bIsSelectCardOpen = true;
        return uiObj;
    }

    /// <summary>
    /// One friend list at a time; OnCloseFriendList releases the guard.
    /// </summary>
    public GameObject ShowFriendList()
    {
        if (m_bIsFriendListOpen)
        {
            return null;
        }
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_FriendList_Prefab");
        m_bIsFriendListOpen = true;
        return uiObj;
    }

    public void OnCloseFriendList()
    {
        m_bIsFriendListOpen = false;
    }

    public void OnCloseSelectCardUI()
    {
        m_bIsSelectCardOpen = false;
    }
    /// <summary>
    /// Confirm dialogs have no guard. Each call loads another copy and sets the flag, and one
    /// OnCloseConfirmAskUI clears it even if other copies remain open.
    /// </summary>
    public GameObject ShowConfirmAskUI()
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Confirm_Prefab");
        m_bIsAskConfirmOpen = true;
        return uiObj;
    }
    public GameObject ShowConfirmAskUI(string strAskDesc)
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Confirm_Prefab");
        uiObj.GetComponent<UIMessageBoxConfirm>().Init(strAskDesc);
        m_bIsAskConfirmOpen = true;
        return uiObj;
    }

    /// <summary>
    /// Callbacks are attached with +=, so a null FuncCancel leaves the cancel event unchanged.
    /// </summary>
    public GameObject ShowConfirmAskUI(string strAskDesc, UIMessageBoxConfirm.OnConfirm FuncConfirm, UIMessageBoxConfirm.OnCancel FuncCancel = null)
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Confirm_Prefab");
        uiObj.GetComponent<UIMessageBoxConfirm>().Init(strAskDesc);
        m_bIsAskConfirmOpen = true;
        uiObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += FuncConfirm;
        uiObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += FuncCancel;
        return uiObj;
    }

    public GameObject ShowConfirmAskUI(string strAskDesc, string strBtnText, UIMessageBoxConfirm.OnConfirm FuncConfirm, UIMessageBoxConfirm.OnCancel FuncCancel, string strBtnCance = "", UIMessageBoxConfirm.OnClose FuncClose = null)
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Confirm_Prefab");
        // This overload also passes button text and a cancel label to Init.
        uiObj.GetComponent<UIMessageBoxConfirm>().Init(strAskDesc, strBtnText, 2, strBtnCance);
        m_bIsAskConfirmOpen = true;
        uiObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += FuncConfirm;
        uiObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += FuncCancel;
        return uiObj;
    }

    /// <summary>
    /// kParent is dereferenced without a check. The box goes to kParent's local position shifted by
    /// -2 on z, and no open flag is kept for input boxes.
    /// </summary>
    public GameObject ShowInputUI(GameObject kParent, string strTitle, string strDefaultNotice, UIMessageBoxInput.OnInputCheck kFuncCheck, UIMessageBoxInput.OnConfirm FuncConfirm, UIMessageBoxInput.OnInputCancel FuncCancel, int nMin, int nMax, ERewardType eType = ERewardType.RT_None, int nPrice = -1, UIMessageBoxInput.OnRandom FuncRandom = null)
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Input_Prefab");
        uiObj.gameObject.transform.localPosition = kParent.transform.localPosition + new Vector3(0, 0, -2);

        UIMessageBoxInput messageBox = uiObj.GetComponent<UIMessageBoxInput>();
        messageBox.SetData(strTitle, strDefaultNotice, kFuncCheck, FuncConfirm, FuncCancel, nMin, nMax);
        messageBox.SetPrice(eType, nPrice);
        messageBox.SetRandom(FuncRandom);
        return uiObj;
    }

    public void OnCloseConfirmAskUI()
    {
        m_bIsAskConfirmOpen = false;
    }

    public bool IsConfirmAskUIOpen()
    {
        return m_bIsAskConfirmOpen;
    }

    /// <summary>
    /// Forwards with a null callback and empty extra text.
    /// </summary>
    public GameObject ShowMessageUI(string strMessage)
    {
        return ShowMessageUI(strMessage, null, string.Empty);
    }

    /// <summary>
    /// Each call loads a new message box and sets m_bIsMessageOpen. OnCloseMessageUI clears the
    /// flag for all copies.
    /// </summary>
    public GameObject ShowMessageUI(string strMessage, UIMessageBox.OnExternMsgBtnClick kExterFunc)
    {
        GameObject uiMessageObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Prefab");
        uiMessageObj.GetComponent<UIMessageBox>().Init(strMessage, kExterFunc);
        m_bIsMessageOpen = true;
        return uiMessageObj;
    }

    public GameObject ShowMessageUI(string strMessage, UIMessageBox.OnExternMsgBtnClick kExterFunc, string strExternText)
    {
        GameObject uiMessageObj = ResourceMgr.LoadUIResources("UI/UI_MessageBox_Prefab");
        uiMessageObj.GetComponent<UIMessageBox>().Init(strMessage, kExterFunc, strExternText);
        m_bIsMessageOpen = true;
        return uiMessageObj;
    }

    public void OnCloseMessageUI()
    {
        m_bIsMessageOpen = false;
    }

    public bool IsMessageUIOpen()
    {
        return m_bIsMessageOpen;
    }

    /// <summary>
    /// With bFrontUI false the remaining top is neither reactivated nor announced, which matches
    /// ShowDefeatUI never hiding it.
    /// </summary>
    public void CloseDefeatUI(bool bFrontUI)
    {
        CloseUI(FULLSCREENUI.UI_DEFEAT_GUIDE, bFrontUI);
    }

    /// <summary>
    /// The current top is captured before ShowUI runs. ShowUI is called with bHideFrontUI false, so
    /// that top stays active, and the defeat guide keeps a reference to it in m_kFrontUI.
    /// </summary>
    public GameObject ShowDefeatUI()
    {
        GameObject kFront = GetStackTopUIObj();
        GameObject kUI = ShowUI(FULLSCREENUI.UI_DEFEAT_GUIDE, false);
        kUI.GetComponent<UIDefeatGuide>().m_kFrontUI = kFront;
        return kUI;
    }

    /// <summary>
    /// The parameterless close passes false, leaving the front interface's active state as it is.
    /// </summary>
    public void CloseDefeatUI()
    {
        CloseDefeatUI(false);
    }

    public GameObject ShowWeaponTip()
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_Weapon_Tip_Prefab");
        return uiObj;
    }

    public GameObject ShowTip()
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_Tip_Prefab");
        return uiObj;
    }

    /// <summary>
    /// Sets m_bIsTeamBattleWaiting without checking it first, so each call loads another waiting
    /// panel. CloseTeamBattleWaitingUI clears the flag.
    /// </summary>
    public GameObject ShowWaitingTime()
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_Activity_TeamBattle_Waiting_Prefab");
        m_bIsTeamBattleWaiting = true;
        return uiObj;
    }

    public void CloseTeamBattleWaitingUI()
    {
        m_bIsTeamBattleWaiting = false;
    }

    public bool GetTeamBattleWaitingFlag()
    {
        return m_bIsTeamBattleWaiting;
    }

    /// <summary>
    /// Only the card-select and confirm flags count here. An open message box, weapon list or team
    /// battle panel does not.
    /// </summary>
    public bool AnyNotFullUIIsOpen()
    {
        if (m_bIsSelectCardOpen ||
            m_bIsAskConfirmOpen)
        {
            return true;
        }

        return false;
    }

    public bool IsCardSelectUIOpen()
    {
        return m_bIsSelectCardOpen;
    }

    /// <summary>
    /// While a card list, message box or confirm dialog is flagged open, the first active object
    /// named in m_strSpecialUI is returned and the stack is ignored. If no name is found, the
    /// result is null. Otherwise the stack top is returned, unless the stack is empty or UI_MAIN is
    /// on top.
    /// </summary>
    public GameObject GetTopUI()
    {
        GameObject uiObj = null;
        if (m_bIsSelectCardOpen || m_bIsMessageOpen || m_bIsAskConfirmOpen)
        {
            for (int i = 0; i < m_strSpecialUI.Length; ++i)
            {
                uiObj = GameObject.Find(m_strSpecialUI[i]);
                if (uiObj != null)
                {
                    return uiObj;
                }
            }

        }
        else
        {
            if (GetStackTopUIType() != FULLSCREENUI.UI_NONE && GetStackTopUIType() != FULLSCREENUI.UI_MAIN)
            {
                uiObj = GetStackTopUIObj();
            }
        }

        return uiObj;
    }

    /// <summary>
    /// The cup team view opens only after two checks. A group id of -1 shows a notice and stops
    /// before any refresh. Then team, bet and winner data are refreshed, and a season id of -1
    /// shows another notice.
    /// </summary>
    public GameObject ShowCupTeam()
    {
        if (Singleton<SYSTeamBattleSystem>.Instance().GetGroupID() == -1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("Your server dosn't Join the match");
            return null;
        }

        Singleton<SYSTeamBattleSystem>.Instance().UpdateTeamInfo();
        Singleton<SYSTeamBattleSystem>.Instance().UpdateBetsInfo();
        Singleton<SYSTeamBattleSystem>.Instance().UpdateWinnerInfo();
        if (Singleton<SYSTeamBattleSystem>.Instance().GetSeasonid() == -1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("Seasonid error");
            return null;
        }
        GameObject uiObj = ShowUI(FULLSCREENUI.UI_CupTeam);
        return uiObj;
    }

    /// <summary>
    /// 显示活动主界面
    /// </summary>
    /// <returns></returns>
    public GameObject ShowTeamBattleUI()
    {
        // One-at-a-time guard like ShowLevelInfoUI. CloseTeamBattleUI releases it and
        // GetTeamBattleFlag reports it.
        if (m_bIsTeamBattleOpen)
        {
            return null;
        }
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_Activity_TeamBattle_Prefab");
        m_bIsTeamBattleOpen = true;
        return uiObj;
    }

    public void CloseTeamBattleUI()
    {
        m_bIsTeamBattleOpen = false;
    }

    public bool GetTeamBattleFlag()
    {
        return m_bIsTeamBattleOpen;
    }

    /// <summary>
    /// Loads the notice prefab on first use and reuses it afterwards. Unity's overloaded equality
    /// makes a destroyed object compare equal to null, so a notice destroyed elsewhere is reloaded
    /// on the next call. Newlines become spaces before the text is queued, and strContent must not
    /// be null.
    /// </summary>
    public void ShowNoticeUI(string strContent, int nType = 0)
    {
        if (m_kNoticeUI == null)
        {
            m_kNoticeUI = ResourceMgr.LoadUIResources("UI/UI_NOTICE_Prefab");
        }

        strContent = strContent.Replace("\n", " ");
        m_kNoticeUI.GetComponent<UINotice>().AddTopNotice(strContent, nType);
    }

    /// <summary>
    /// Opens through ShowUI(uiType, ...), so the current top is hidden. Fill runs only when the
    /// component is present.
    /// </summary>
    public void ShowKakaoFlaunt(string key, string message, string tempid, byte[] pic)
    {
        GameObject ui = ShowUI(FULLSCREENUI.UI_KakaoFlaunt);
        UIKakaoFlaunt uis = ui.GetComponent<UIKakaoFlaunt>();

        if (uis != null)
        {
            uis.Fill(key, message, tempid, pic);
        }
    }
    #endregion

    #region Common function

    /// <summary>
    /// Reparents prefab under parent and resets its local position, rotation and scale, then copies
    /// the parent's layer onto prefab itself. Only for a GameLayer.UI2 parent is the layer pushed
    /// down the whole hierarchy. When either argument is null nothing changes and prefab is
    /// returned as given.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab != null && parent != null)
        {
            Transform t = prefab.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            prefab.layer = parent.layer;
            
            if (parent.layer == GameLayer.UI2)
            {
                NGUITools.SetLayer(prefab, parent.layer);
            }
        }
        return prefab;
    }
    public static GameObject GetTitleUI()
    {
        return ResourceMgr.LoadUIResources("UI/UI_Anchor_Title_Prefab");
    }
    /// <summary>
    /// Loads a fresh title bar, attaches it under go and sets its three reward types. Its z then
    /// becomes -15 while x and y are kept; either value of bTop gives that same -15.
    /// </summary>
    public UITitle AddTitleToPanel(GameObject go,
                                    bool bTop = false,
                                    ERewardType eType1 = ERewardType.RT_Money,
                                    ERewardType eType2 = ERewardType.RT_Junling,
                                    ERewardType eType3 = ERewardType.RT_CardSoul)
    {
        GameObject title = GetTitleUI();
        float fHei = 0.0f;
        UITitle kScript = AddChild(go, title).GetComponent<UITitle>();
        if (kScript != null)
        {
            kScript.SetTitleType(eType1, eType2, eType3, 0);
        }
        if (bTop)
            fHei = -15f;
        else
            fHei = -15f;

        title.transform.localPosition = new Vector3(title.transform.localPosition.x, title.transform.localPosition.y, fHei);
        return kScript;
    }

    public static GameObject GetLeftTabUI()
    {
        return ResourceMgr.LoadUIResources("UI/UI_Anchor_Left_Prefab");
    }

    /// <summary>
    /// Attaches the left anchor bar under go and places it at local (0, 0, -10). Its script gets no
    /// setup.
    /// </summary>
    public UIAnchorLeft AddAnchorLeftToPanel(GameObject go)
    {
        GameObject left = GetLeftTabUI();
        UIAnchorLeft kScript = AddChild(go, left).GetComponent<UIAnchorLeft>();
        if (kScript != null)
        {

        }
        left.transform.localPosition = new Vector3(0, 0, -10);
        return kScript;
    }

    /// <summary>
    /// Attaches the bottom anchor bar under go, passes the help item to it and places it at local
    /// (0, 0, -15).
    /// </summary>
    public UIAnchorButtom AddAnchorButtomToPanel(GameObject go, UIHelp.HelpItem eType)
    {
        GameObject buttom = ResourceMgr.LoadUIResources("UI/UI_Anchor_Buttom_Prefab");
        UIAnchorButtom kScript = AddChild(go, buttom).GetComponent<UIAnchorButtom>();
        if (kScript != null)
        {
            kScript.SetData(eType);
        }
        buttom.transform.localPosition = new Vector3(0, 0, -15);
        return kScript;
    }

    /// <summary>
    /// Attaches the second common window under go and sets its title, close and help callbacks and
    /// size. SetType runs only when the loaded window is non-null, and the window is placed at z 1.
    /// </summary>
    public UICommoneWindow2 AddCommonWindow2ToPanel(GameObject go, string strTitle,
                                                    UICommoneWindow2.OnCloseFunc kFun1,
                                                    UICommoneWindow2.OnHelpFunc kFun2,
                                                    ECommonWindowSize eType = ECommonWindowSize.EWS_Big_One)
    {
        GameObject window = ResourceMgr.LoadUIResources("UI/UI_CommonWindows2_Prefab");
        UICommoneWindow2 kScript = AddChild(go, window).GetComponent<UICommoneWindow2>();
        if (window != null)
        {
            kScript.SetType(strTitle, kFun1, kFun2, eType);
        }
        kScript.transform.localPosition = new Vector3(0, 0, 1f);
        return kScript;
    }
   /// <summary>
   /// One weapon list at a time; CloseWeaponSelectUI releases it. Its clone name is last in
   /// m_strSpecialUI, but GetTopUI searches those names only while one of the other three popup
   /// flags is set.
   /// </summary>
   public GameObject ShowSelectWeaponUI()
    {
        if (m_bIsSelectWeaponOpen)
        {
            return null;
        }
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UIWeaponListPrefab");
        m_bIsSelectWeaponOpen = true;
        return uiObj;
    }

    public void CloseWeaponSelectUI()
    {
        m_bIsSelectWeaponOpen = false;
    }

    /// <summary>
    /// Only stores the flag for GetChatUIOpenFlag. Nothing in this class opens or closes the chat
    /// based on it.
    /// </summary>
    public void SetChatUIOpenFlag(bool flag)
    {
        m_bIsChatUIOpen = flag;
    }

    public bool GetChatUIOpenFlag()
    {
        return m_bIsChatUIOpen;
    }

    /// <summary>
    /// Goes through ShowRepeatResult, so while a repeat-result popup is flagged open the data is
    /// dropped silently. A popup without a UIRepeatResult component also gets no data.
    /// </summary>
    public void ShowEquipmentRepeatResult(List<RepeatResultData> data)
    {
        GameObject kObj = UIManager.Instance().ShowRepeatResult();
        if (kObj == null)
        {
            return;
        }
        UIRepeatResult kUI = kObj.GetComponent<UIRepeatResult>();
        if (kUI == null)
        {
            return;
        }
        kUI.SetData(data);
    }

    /// <summary>
    /// Loads the same prefab that Init registers for UI_RewardTex, but directly, so this copy is
    /// neither pooled nor stacked.
    /// </summary>
    public GameObject ShowRewardTexUI(string strTex)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Reward_Tex_Prefab");
        UIRewardTex kScript = go.GetComponent<UIRewardTex>();
        kScript.SetData(strTex);
        return go;
    }
    /// <summary>
    /// Loads the prefab path that Init registers for UI_LOTTERY_STONE outside the pool, parents it
    /// to kParent at local zero, and keeps its loaded scale.
    /// </summary>
    public UILotteryStone ShowLotteryStoneUI(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_LotteryStone_Prefab");
        UILotteryStone kScript = go.GetComponent<UILotteryStone>();
        go.transform.parent = kParent.transform;
        go.transform.localPosition = Vector3.zero;
        return kScript;
    }

    /// <summary>
    /// Loads a new manager panel on every call and passes nIndex to it.
    /// </summary>
    public GameObject ShowResProduceMangerUI(int nIndex)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_RES_PRODUCE_Manager_Prefab");
        UIResProduceManager kScript = go.GetComponent<UIResProduceManager>();
        kScript.SetData(nIndex);
        return go;
    }

    /// <summary>
    /// Opens as a full-screen type without hiding the front interface, placed at kParent's local
    /// position shifted by -1 on z. If no shop row matches the reward type and subtype, the
    /// interface stays open with no data. Otherwise it gets the row's subtype and price, priced in
    /// RT_Money.
    /// </summary>
    public void ShowBuyGoodsUI(GameObject kParent, ERewardType eType, int nSubType = 0)
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BuyPluralGoods, false);
        go.transform.localPosition = kParent.transform.localPosition + new Vector3(0, 0, -1);
        UIBuyPluralGoods kScript = go.GetComponent<UIBuyPluralGoods>();

        CSVShop.Item kShopItem = Singleton<SYSShopSystem>.Instance().GetShopCSVItemByRewardType(eType, nSubType);
        if (kShopItem == null)
        {
            return;
        }

        kScript.SetData(eType, kShopItem.nSubType, 0, 0, kShopItem.nPrice, ERewardType.RT_Money);
    }

    /// <summary>
    /// These helpers load a new copy on each call, keep no flag and return the named component,
    /// which is null if the prefab lacks it.
    /// </summary>
    public UIResProduceFight ShowResProduceFightUI()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_RES_PRODUCE_Fight_Prefab");
        UIResProduceFight kUI = go.GetComponent<UIResProduceFight>();
        return kUI;
    }

    public UIResProduceDefend ShowResProduceDefendUI()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_RES_PRODUCE_Defend_Prefab");
        UIResProduceDefend kUI = go.GetComponent<UIResProduceDefend>();
        return kUI;
    }

    public UIResProduceTask ShowResProduceTaskUI()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_RES_PRODUCE_Task_Prefab");
        UIResProduceTask kUI = go.GetComponent<UIResProduceTask>();
        return kUI;
    }

    public UICardDetail ShowCardDetail()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_Detail_Prefab");
        UICardDetail kUI = go.GetComponent<UICardDetail>();
        return kUI;
    }

    public UICardUpgrade ShowCardUpgrade()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_Upgrade_Prefab");
        UICardUpgrade kUI = go.GetComponent<UICardUpgrade>();
        return kUI;
    }

    public UICardAdvance ShowCardAdvance()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_Advance_Prefab");
        UICardAdvance kUI = go.GetComponent<UICardAdvance>();
        return kUI;
    }

    public UICardStone ShowCardStone()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_Stone_Prefab");
        UICardStone kUI = go.GetComponent<UICardStone>();
        return kUI;
    }

    public UICardWarriorsOpreation ShowCardTraining()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_Training_Prefab");
        UICardWarriorsOpreation kUI = go.GetComponent<UICardWarriorsOpreation>();
        return kUI;
    }

    public UICardJueXing ShowCardJueXing()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_JueXing_Prefab");
        UICardJueXing kUI = go.GetComponent<UICardJueXing>();
        return kUI;
    }
    public UIScript ShowRebelFate()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Card_RebelFate_Prefab");
        UIScript kUI = go.GetComponent<UIScript>();
        return kUI;
    }

    /// <summary>
    /// Maps a button style and state to a texture path. Only EBS_Nomral selects the first path;
    /// every other state selects the second. An unlisted style returns string.Empty, and the two
    /// gift styles use one texture for both states.
    /// </summary>
    public string GetButtonTex(EButtonBgType eType, EButtonState eState)
    {
        string strTex = string.Empty;
        switch (eType)
        {
            case EButtonBgType.EBBT_NormalYellow:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/ButtonYellowBg03_Tex";
                }
                else
                {
                    strTex = "Common/Button/ButtonYellowBg03_off_Tex";
                }
                break;
            case EButtonBgType.EBBT_NormalGreen:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/Button03_Tex";
                }
                else
                {
                    strTex = "Common/Button/Button04_Tex";
                }
                break;
            case EButtonBgType.EBBT_NormalRed:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/Button02_Tex";
                }
                else
                {
                    strTex = "Common/Button/Button03_Tex";
                }
                break;
            case EButtonBgType.EBBT_RedAndGrey:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/Button02_Tex";
                }
                else
                {
                    strTex = "Common/Button/Button04_Tex";
                }
                break;
            case EButtonBgType.EBBT_GiftGreen:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/Button_Gift02_Tex";
                }
                else
                {
                    strTex = "Common/Button/Button_Gift02_Tex";
                }
                break;
            case EButtonBgType.EBBT_GiftYellow:
                if (eState == EButtonState.EBS_Nomral)
                {
                    strTex = "Common/Button/Button_Gift01_Tex";
                }
                else
                {
                    strTex = "Common/Button/Button_Gift01_Tex";
                }
                break;
        }
        return strTex;
    }

    /// <summary>
    /// Gets the path from GetButtonTex and loads it onto tex with the unlit transparent colored
    /// material.
    /// </summary>
    public void SetButtonState(UITexture tex, EButtonBgType eType, EButtonState eState)
    {
        string strTexName = GetButtonTex(eType, eState);
        RenderUtility.LoadUITexture(tex, strTexName
                                    , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
                                    , Common_Bg_Path.ATLAS_PATH + "Transparent");
    }

    /// <summary>
    /// Placed at local (0, 0, -1). FuncConfirm is passed to SetData and also added to
    /// m_eventOnConfirm.
    /// </summary>
    public GameObject ShowChooseRewardUI(List<ResData> list, UIChooseReward.OnConfirm FuncConfirm)
    {
        GameObject uiObj = ResourceMgr.LoadUIResources("UI/UI_ChooseReward_Prefab");
        uiObj.gameObject.transform.localPosition = new Vector3(0, 0, -1);
        uiObj.GetComponent<UIChooseReward>().SetData(list, FuncConfirm);
        uiObj.GetComponent<UIChooseReward>().m_eventOnConfirm += FuncConfirm;
        return uiObj;

    }
    #endregion

    #region GoodItem

    #endregion

    #region Common panel

    /// <summary>
    /// Builds a text tab. nIndex -1 and a null kUI are the defaults when the tab has no index or
    /// panel.
    /// </summary>
    public TabData GetTabData(string strName, bool bShowIcon = false,
                                bool bOpen = true, int nIndex = -1, GameObject kUI = null)
    {
        TabData data = new TabData();
        data.strName = strName;
        data.m_bShowSpecialIcon = bShowIcon;
        data.m_bOpen = bOpen;
        data.m_nIndex = nIndex;
        data.m_kPanel = kUI;
        return data;
    }
    /// <summary>
    /// Builds an icon tab from a normal and a selected icon path. Name, index and panel keep
    /// TabData's defaults.
    /// </summary>
    public TabData GetTabIconData(string strBaseIonc, string strSelectIcon, bool bOpen = true)
    {
        TabData data = new TabData();
        data.strBaseIcon = strBaseIonc;
        data.strSelectIcon = strSelectIcon;
        data.m_bOpen = bOpen;
        return data;
    }
    public UIFriendListNew GetCommonFriendList()
    {
        GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_FriendListNew_Prefab");
        UIFriendListNew kUI = kObj.GetComponent<UIFriendListNew>();
        return kUI;
    }

    /// <summary>
    /// Unlike AddCommonWindow2ToPanel, the z of 2 and unit scale are applied only when the script
    /// is found.
    /// </summary>
    public UICommoneWindow1 AddCommonWindow1ToPanel(GameObject go, string strTitle,
                                                     UICommoneWindow1.OnClickButton kFunClick,
                                                     UICommoneWindow1.OnCloseWindow kFunClose,
                                                     ECommonWindowSize eType = ECommonWindowSize.EWS_Big_One)
    {
        GameObject window = ResourceMgr.LoadUIResources("UI/UI_CommonWindows1_Prefab");
        UICommoneWindow1 kScript = AddChild(go, window).GetComponent<UICommoneWindow1>();
        if (kScript != null)
        {
            kScript.SetType(strTitle, kFunClick, kFunClose, eType);
            kScript.transform.localPosition = new Vector3(0, 0, 2f);
            kScript.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        return kScript;
    }

    /// <summary>
    /// The shop type reaches the interface as nParam1. Going through ShowUI(uiType, ...) also hides
    /// the current top.
    /// </summary>
    public void ShowCardShopUI(ECardShopType eType = ECardShopType.EST_NormalCard)
    {
        UIManager.Instance().ShowUI(FULLSCREENUI.UI_CARD_SHOP, (int)eType);
    }

    /// <summary>
    /// Every path returns string.Empty, including UI_CARD_SHOP.
    /// </summary>
    public String GetUITitleText(FULLSCREENUI eType)
    {
        String strTitle = string.Empty;
        switch (eType)
        {
            case FULLSCREENUI.UI_CARD_SHOP:
                strTitle = string.Empty;
                break;
            default:
                break;
        }

        return strTitle;
    }

    /// <summary>
    /// Has no guard: the flag is set before loading and each call loads a new panel.
    /// OnCloseZhanliUpUI clears it.
    /// </summary>
    public void ShowZhanliUpUI(int nCurZhanli, int nNewZhanli)
    {
        m_bIsZhanliUpOpen = true;
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Zhanli_UP_Prefab");
        UIZhanliUpgrade kUI = go.GetComponent<UIZhanliUpgrade>();
        kUI.SetData(nCurZhanli, nNewZhanli);
    }

    public bool IsUIZhanliUpOpen()
    {
        return m_bIsZhanliUpOpen;
    }

    public void OnCloseZhanliUpUI()
    {
        m_bIsZhanliUpOpen = false;
    }

    /// <summary>
    /// Parents the button under kParent without resetting position or scale. The overload below
    /// also sets the local position.
    /// </summary>
    public UICommonButton GetCommonButton(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Button1_Prefab");
        go.transform.parent = kParent.transform;
        UICommonButton kUI = go.GetComponent<UICommonButton>();
        return kUI;
    }
    public UICommonButton GetCommonButton(GameObject kParent, Vector3 vec)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Button1_Prefab");
        go.transform.parent = kParent.transform;
        go.transform.localPosition = vec;
        UICommonButton kUI = go.GetComponent<UICommonButton>();
        return kUI;
    }
    /// <summary>
    /// Unlike the button helpers, this resets the reward item's local position to zero and its
    /// scale to one.
    /// </summary>
    public UICommonRewardItem GetCommonRewardItem(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Common_RewardItem_Prefab");
        go.transform.parent = kParent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        UICommonRewardItem kUI = go.GetComponent<UICommonRewardItem>();
        return kUI;
    }

    /// <summary>
    /// Opens the common reward interface through ShowUI(uiType, ...), which hides the current top,
    /// and passes true as SetData's fifth argument.
    /// </summary>
    public void ShowCommonRewardUI(List<ComRewardPanelData> kPanelData, string strTitle, int nDecorateIndex, MessageName msg, ECommonWindowSize eWindowType)
    {
        GameObject go = ShowUI(FULLSCREENUI.UI_Common_Reward);
        UICommonReward kUI = go.GetComponent<UICommonReward>();
        if (kUI != null)
        {
            kUI.SetData(kPanelData, strTitle, nDecorateIndex, msg, true, eWindowType);
        }
    }

    /// <summary>
    /// Panels from these helpers are only parented to kParent; their local transforms stay as
    /// loaded.
    /// </summary>
    public UICommonRewardPanel1 GetCommonRewardPanel(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Common_RewardPanel1_Prefab");
        go.transform.parent = kParent.transform;
        UICommonRewardPanel1 kUI = go.GetComponent<UICommonRewardPanel1>();
        return kUI;
    }

    public UIJigsawPanel GetJigsawPanel(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Jigsaw_Prefab");
        go.transform.parent = kParent.transform;
        UIJigsawPanel kUI = go.GetComponent<UIJigsawPanel>();
        return kUI;
    }

    public UIAnswerPanel GetAnswerPanel(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Answer_Prefab");
        go.transform.parent = kParent.transform;
        UIAnswerPanel kUI = go.GetComponent<UIAnswerPanel>();
        return kUI;
    }

    public UICommonRewardPanel2 GetCommonRewardPanel2(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Common_RewardPanel2_Prefab");
        go.transform.parent = kParent.transform;
        UICommonRewardPanel2 kUI = go.GetComponent<UICommonRewardPanel2>();
        return kUI;
    }
    public UIPlayerReturnCDKey GetPlayerReturnCDKeyPanel(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_PlayerReturn_CDKey_Prefab");
        go.transform.parent = kParent.transform;
        UIPlayerReturnCDKey kUI = go.GetComponent<UIPlayerReturnCDKey>();
        return kUI;
    }

    public UIWeaponOperation GetUIWeaponOperation(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Weapon_Operation_Prefab");
        go.transform.parent = kParent.transform;
        UIWeaponOperation kUI = go.GetComponent<UIWeaponOperation>();
        return kUI;

    }
    
    public UIComRank GetComRankUI(GameObject kParent)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Common_Rank_Prefab");
        go.transform.parent = kParent.transform;
        UIComRank kUI = go.GetComponent<UIComRank>();
        return kUI;
    }

    public UICommonButtonIcon GetCommonIconButton(GameObject kParent, Vector3 vec)
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Button2_Prefab");
        go.transform.parent = kParent.transform;
        go.transform.localPosition = vec;
        UICommonButtonIcon kUI = go.GetComponent<UICommonButtonIcon>();
        return kUI;
    }

    /// <summary>
    /// strUIIndex holds up to three '|'-separated integers: the interface type and its two
    /// parameters, each 0 when absent. Example: "7|2" gives ShowUI((FULLSCREENUI)7, 2, 0).
    /// int.Parse throws FormatException on a non-numeric piece, including the one empty piece an
    /// empty string yields. An unknown activity id returns without showing anything.
    /// </summary>
    public void ShowUIByActivity(int nActivity)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivity);
        if (kItem == null)
        {
            return;
        }

        string[] kArray = kItem.strUIIndex.Split('|');
        int n1 = kArray.Length > 0 ? int.Parse(kArray[0]) : 0;
        int n2 = kArray.Length > 1 ? int.Parse(kArray[1]) : 0;
        int n3 = kArray.Length > 2 ? int.Parse(kArray[2]) : 0;
        UIManager.Instance().ShowUI((FULLSCREENUI)n1, n2, n3);
    }

    /// <summary>
    /// Builds a card tip from a csv id alone. bSingle true uses the bonus list without troop
    /// abilities; false uses the full list. The tip is placed at local (0, 0, -1), moved to
    /// GameLayer.UI2, and given SYSCardSystem.INVALID_GUID as its card id.
    /// </summary>
    public void ShowKungfuCardTip(int nCsvID, bool bSingle = true)
    {
        GameObject goCardTip = ResourceMgr.LoadUIResources("UI/UI_Card_Tip_Prefab");
        if (goCardTip == null)
            return;

        UICardTip kCardTip = goCardTip.GetComponent<UICardTip>();
        if (kCardTip == null)
            return;

        goCardTip.transform.localPosition = new Vector3(0f, 0f, -1f);
        Card objCard = Singleton<SYSCardSystem>.Instance().KungfuCard(nCsvID);
        SingleCard objSingleCard = new SingleCard();
        List<ECardBonusType> bonus = bSingle ? SYSCardSystem.ExceptTroopAbilityBonusType : SYSCardSystem.FullAbilityBonusType;
        Singleton<SYSCardSystem>.Instance().SetSingleCard(0, out objSingleCard, nCsvID, bonus);
        kCardTip.SetData(objSingleCard,
            objCard, SYSCardSystem.INVALID_GUID, false, false);
        NGUITools.SetLayer(kCardTip.gameObject, GameLayer.UI2);
    }

    /// <summary>
    /// Only kParamList[0] is read, as the activity id for ShowUIByActivity. An empty list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void OnShowStoreUI(int nParam1, int nParam2, List<int> kParamList)
    {
        UIManager.Instance().ShowUIByActivity(kParamList[0]);
    }

    /// <summary>
    /// nParam1 is the interface type, nParam2 its first parameter, and kParam[0] its second.
    /// </summary>
    public void ShowUIByParams(int nParam1, int nParam2, List<int> kParam)
    {
        ShowUI((FULLSCREENUI)nParam1, nParam2, kParam[0]);
    }

    /// <summary>
    /// Stored beside m_kLastShowUI and zeroed by ShowUI when that interface is shown again.
    /// </summary>
    public void SetLastUIParams(int nParam)
    {
        m_nLasUIParam1 = nParam;
    }

    /// <summary>
    /// Each call loads a new NPC talk panel and returns its component.
    /// </summary>
    public UINPCTalk ShowNpcTalk()
    {
        UINPCTalk go = ResourceMgr.LoadUIResources("UI/UI_NpcTalk_Prefab").GetComponent<UINPCTalk>();
        return go;
    }

    /// <summary>
    /// Tints UITexture children to 0.7 gray or back to white. SetGray below uses 0.5 and covers
    /// every UIWidget.
    /// </summary>
    public void SetGameObjectGray(GameObject go, bool bGray)
    {
        UITexture[] texs = go.GetComponentsInChildren<UITexture>();
        if (texs == null) { return; }

        Color grayColor = new Color(0.7f, 0.7f, 0.7f);
        Color normalColor = new Color(1.0f, 1.0f, 1.0f);

        for (int i = 0; i < texs.Length; i++)
        {
            texs[i].color = bGray ? grayColor : normalColor;
        }
    }

    /// <summary>
    /// Each call loads a new panel and returns its component without parenting or positioning it.
    /// </summary>
    public UICommonVS GetCommonVSUI()
    {
        UICommonVS kUI = ResourceMgr.LoadUIResources("UI/UI_CommVS_Prefab").GetComponent<UICommonVS>();
        return kUI;
    }

    public UIChangePlan GetChangePlanUI()
    {
        UIChangePlan kUI = ResourceMgr.LoadUIResources("UI/UI_ChangePlan_Prefab").GetComponent<UIChangePlan>();
        return kUI;
    }

    public UIFriendSelectPanel GetFriendSelectUI()
    {
        UIFriendSelectPanel kUI = ResourceMgr.LoadUIResources("UI/UI_FriendSelect_Prefab").GetComponent<UIFriendSelectPanel>();
        return kUI;
    }

    public UIWarFactory GetWarFactoryUI()
    {
        UIWarFactory kUI = ResourceMgr.LoadUIResources("UI/UI_Buzhen_Factory_Prefab").GetComponent<UIWarFactory>();
        return kUI;
    }

    /// <summary>
    /// Parented to kParent with unit scale, and z set to 0 while loaded x and y are kept; the team
    /// chat variant below does the same.
    /// </summary>
    public GameObject GetChatMiniPanel(GameObject kParent)
    {
        GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_ChatMini_Prefab");
        kObj.transform.parent = kParent.transform;
        kObj.transform.localScale = new Vector3(1f, 1f, 1f);
        kObj.transform.localPosition = new Vector3(kObj.transform.localPosition.x, kObj.transform.localPosition.y, 0f);
        return kObj;
    }

    public GameObject GetGeneralTeamChatMiniPanel(GameObject kParent)
    {
        GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_GeneralTeam_ChatMini_Prefab");
        kObj.transform.parent = kParent.transform;
        kObj.transform.localScale = new Vector3(1f, 1f, 1f);
        kObj.transform.localPosition = new Vector3(kObj.transform.localPosition.x, kObj.transform.localPosition.y, 0f);
        return kObj;
    }

    /// <summary>
    /// Parented to kParent with unit scale; its loaded position is kept.
    /// </summary>
    public UIRuneSmriti GetRuneSmritiPanel(GameObject kParent)
    {
        GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_RuneSmriti_Prefab");
        kObj.transform.parent = kParent.transform;
        kObj.transform.localScale = new Vector3(1f, 1f, 1f);
        UIRuneSmriti kUI = kObj.GetComponent<UIRuneSmriti>();
        return kUI;
    }

    public UINormalSliderBox GetNormalSliderBoxUI(GameObject kParent)
    {
        GameObject kObj = ResourceMgr.LoadUIResources("UI/UI_NormalSliderBox_Prefab");
        kObj.transform.parent = kParent.transform;
        kObj.transform.localScale = new Vector3(1f, 1f, 1f);
        UINormalSliderBox kUI = kObj.GetComponent<UINormalSliderBox>();
        return kUI;
    }

    /// <summary>
    /// Loaded through LoadResources rather than LoadUIResources, then parented to kParent at local
    /// zero with unit scale.
    /// </summary>
    public UIPlayerAvatarIcon GetPlayerAvatarIcon(GameObject kParent)
    {
        GameObject kObj = ResourceMgr.LoadResources("UI/UI_Player_Avatar_Icon_Prefab");
        kObj.transform.parent = kParent.transform;
        kObj.transform.localScale = new Vector3(1f, 1f, 1f);
        kObj.transform.localPosition = Vector3.zero;
        UIPlayerAvatarIcon kUI = kObj.GetComponent<UIPlayerAvatarIcon>();
        return kUI;
    }

    /// <summary>
    /// A null object returns unchanged. The tint reaches go and every active descendant that
    /// carries a UIWidget.
    /// </summary>
    public void SetGray(GameObject go, bool gray)
    {
        if (go == null)
        {
            return;
        }

        UIWidget[] texs = go.GetComponentsInChildren<UIWidget>();
        if (texs != null)
        {
            for (int i = 0; i < texs.Length; i++)
            {
                if (gray)
                {
                    texs[i].color = new Color(0.5f, 0.5f, 0.5f);
                }
                else
                {
                    texs[i].color = new Color(1, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// Widens a draggable panel's clip area on screens wider than the root panel. The screen width
    /// is scaled to the game height and compared with _ROOT_PANEL_WIDTH; width_offset is minus half
    /// the excess, or 0 if none. Example: a scaled width 200 above the root gives -100, so the clip
    /// width grows by 100 and the grid sits 50 left of fDefautGridPos.
    /// </summary>
    public void AdjustUIDraggablePanel(UIDraggablePanel dp, UIGrid grid, float fDefautGridPos)
    {
        float width_offset = -(Math.Max(Screen.width * Common_ProtoSocket.GAME_HEIGHT / Screen.height, TopUIAnchor._ROOT_PANEL_WIDTH) / 2) + (TopUIAnchor._ROOT_PANEL_WIDTH / 2);

        //修正超宽屏
        UIPanel dpPanel = dp.GetComponent<UIPanel>();
        if (dpPanel != null)
        {
            dpPanel.clipRange = new Vector4(dpPanel.clipRange.x, dpPanel.clipRange.y, dpPanel.clipRange.z + Math.Abs(width_offset), dpPanel.clipRange.w);
            grid.transform.localPosition = new Vector3(fDefautGridPos + width_offset / 2, grid.transform.localPosition.y, grid.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Does nothing until the guild feature is unlocked. With a non-zero guild id the guild scene
    /// is entered, but only while no full-screen interface besides UI_MAIN is active. With id 0 the
    /// guild list opens and SetType(true) is applied to it.
    /// </summary>
    public void EnterGuild()
    {
        if (!Singleton<SYSInfoSystem>.Instance().IsOpened(TimingGuildScript.UNLOCK_ACTION_ID, false)) //公会判断
        {
            return;
        }

        SCGuildBaseInfo kGuildInfo = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        if (kGuildInfo.guild_info.id != 0)
        {
            if (Singleton<UIManager>.Instance().AnyFullSceenUIOpen())
            {
                return;
            }

            Singleton<SYSGuild>.Instance().EnterGuildScene();
        }
        else
        {
            GameObject maincity = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_List, 0, 0);
            maincity.GetComponent<UIGuildList>().SetType(true);
        }
    }

    /// <summary>
    /// Both branches stack the team interface without hiding the front one. With a parent, the
    /// interface also moves to the parent's local position shifted by -2 on z.
    /// </summary>
    public GameObject ShowGeneralTeamMainUI(GameObject kParent, int nParam1 = 0, int nParam2 = 0)
    {
        if (kParent == null)
        {
            return ShowUI(FULLSCREENUI.UI_GeneralTeam_Main, false, nParam1, nParam2);
        }
        return ShowUI(FULLSCREENUI.UI_GeneralTeam_Main, false, kParent, nParam1, nParam2);
    }

    /// <summary>
    /// True for any value outside 0 to FULLSCREENUI_TYPE_MAX_NUM - 1, meaning a value that has no
    /// pool slot.
    /// </summary>
    public bool IsNoneFULLSCREENUI(int nParam)
    {
        return nParam < 0 || nParam >= BaseDefine.FULLSCREENUI_TYPE_MAX_NUM;
    }

    /// <summary>
    /// Opens chat over the current interface without hiding it, moves it to z -5 and selects the
    /// team-fight channel. Returns null if the object or its UIChat is missing.
    /// </summary>
    public UIChat ShowTeamFightChat()
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAT, false);
        if (go == null)
        {
            return null;
        }
        UIChat ui = go.GetComponent<UIChat>();
        if (ui == null)
        {
            return null;
        }
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, -5f);
        ui.SetDefaultChannel(EChatMsgType.CMT_TeamFight);
        return ui;
    }

    /// <summary>
    /// Grays the hierarchy but disables only the BoxCollider on go itself; colliders on children
    /// keep working. go must not be null, since GetComponent is called on it directly after SetGray
    /// returns.
    /// </summary>
    public void SetGrayAndInteractable(GameObject go, bool gray)
    {
        SetGray(go, gray);
        BoxCollider collider = go.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = !gray;
        }
    }
    #endregion
}
