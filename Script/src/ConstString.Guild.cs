/*
 * Exposes a set of read-only static string properties on ConstString. Each getter passes one
 * string literal to Lan and returns whatever Lan gives back, unchanged. In every property here the
 * literal is spelled exactly like the property's own name. No property stores a value, so each
 * read makes a new call to Lan. The properties share no state and need no call order, and the
 * order in which they are declared has no effect on what any of them returns.
 */
using UnityEngine;

public static partial class ConstString
{
    /// <summary>
    /// Has no backing field: each read runs this getter and calls Lan again. For example, reading
    /// ConstString.UI_Tuitu_Clean twice makes two calls, each passing "UI_Tuitu_Clean". A caller
    /// that keeps the returned string in its own variable holds the result of that one call. Later
    /// reads of the property are not reflected in it.
    /// </summary>
    public static string UI_Tuitu_Clean
    {
        get
        {
            // The literal is the only thing that ties this property to the value Lan returns. An
            // editor rename of the property leaves the string text as it is, so a rename must also
            // update the literal by hand to keep the name-equals-key pattern that every entry in
            // this class follows.
            return Lan("UI_Tuitu_Clean");
        }
    }

    /// <summary>
    /// The literal keeps its mixed case exactly as written; nothing here changes the case before
    /// the call to Lan. This entry sends "UI_BuZhen_Skill", while the next two send
    /// "UI_Buzhen_Recommend" and "UI_Buzhen_Weapon", so their prefixes differ in case.
    /// </summary>
    public static string UI_BuZhen_Skill
    {
        get
        {
            return Lan("UI_BuZhen_Skill");
        }
    }

    public static string UI_Buzhen_Recommend
    {
        get
        {
            return Lan("UI_Buzhen_Recommend");
        }
    }

    public static string UI_Arena_NotOpen
    {
        get
        {
            return Lan("UI_Arena_NotOpen");
        }
    }

    public static string UI_Buzhen_Weapon
    {
        get
        {
            return Lan("UI_Buzhen_Weapon");
        }
    }

    /// <summary>
    /// The RT_ entries use a different prefix from the UI_ entries, but no code here reads or
    /// splits prefixes. The prefix is simply part of the literal, so "RT_GoldKey" goes to Lan
    /// whole.
    /// </summary>
    public static string RT_GoldKey
    {
        get
        {
            return Lan("RT_GoldKey");
        }
    }

    public static string RT_SilverKey
    {
        get
        {
            return Lan("RT_SilverKey");
        }
    }

    public static string RT_Weapon
    {
        get
        {
            return Lan("RT_Weapon");
        }
    }

    public static string RT_WeaponItem
    {
        get
        {
            return Lan("RT_WeaponItem");
        }
    }

    public static string UI_Zhanli_LevelUp
    {
        get
        {
            return Lan("UI_Zhanli_LevelUp");
        }
    }

    public static string UI_Junlin_Limit
    {
        get
        {
            return Lan("UI_Junlin_Limit");
        }
    }

    /// <summary>
    /// The literal repeats the property name's spelling character for character. Correcting the
    /// spelling in only one of the two would break the pattern the rest of the class keeps, in
    /// which name and key are identical.
    /// </summary>
    public static string UI_NOT_ENOUTH
    {
        get
        {
            return Lan("UI_NOT_ENOUTH");
        }
    }

    public static string UI_REFRESH
    {
        get
        {
            return Lan("UI_REFRESH");
        }
    }

    public static string UI_GOODS_LIST
    {
        get
        {
            return Lan("UI_GOODS_LIST");
        }
    }

    public static string UI_Need_zhanli
    {
        get
        {
            return Lan("UI_Need_zhanli");
        }
    }

    public static string UI_Left
    {
        get
        {
            return Lan("UI_Left");
        }
    }

	/// <summary>
	/// These entries are indented with tabs and put a space before the opening parenthesis of the
	/// call. Both are formatting only; "Lan (" and "Lan(" are the same call.
	/// </summary>
	public static string UI_Smarket_Buy_Confirm
	{
		get
		{
			return Lan ("UI_Smarket_Buy_Confirm");
		}
	}

	public static string UI_Smarket_Refresh_Confirm
	{
		get
		{
			return Lan ("UI_Smarket_Refresh_Confirm");
		}
	}

    public static string UI_Chat_StartTalk
    {
        get
        {
            return Lan ("UI_Chat_StartTalk");
        }
    }

	public static string UI_Smarket_RewardTitle
	{
		get
		{
			return Lan ("UI_Smarket_RewardTitle");
		}
	}

    public static string UI_CupTeam_RewardTitle
    {
        get
        {
            return Lan ("UI_CupTeam_RewardTitle");
        }
    }

    public static string UI_WeaponDecompose
    {
        get
        {
            return Lan ("UI_WeaponDecompose");
        }
    }

    public static string UI_RankCurNum
    {
        get
        {
            return Lan ("UI_RankCurNum");
        }
    }

    public static string UI_RankingResetTime
    {
        get
        {
            return Lan ("UI_RankingResetTime");
        }
    }

    public static string UI_RankingCurRank
    {
        get
        {
            return Lan ("UI_RankingCurRank");
        }
    }

    /// <summary>
    /// This entry and the three after it use keys with no prefix at all. As with the prefixed keys,
    /// the literal is passed exactly as written.
    /// </summary>
    public static string WaitingForMessage
    {
        get
        {
            return Lan ("WaitingForMessage");
        }
    }

    public static string OutOfRank
    {
        get
        {
            return Lan ("OutOfRank");
        }
    }

    public static string UnReset
    {
        get
        {
            return Lan ("UnReset");
        }
    }

    public static string EmptyRank
    {
        get
        {
            return Lan ("EmptyRank");
        }
    }

    public static string UI_Competitor_Battle_Info
    {
        get
        {
            return Lan ("UI_Competitor_Battle_Info");
        }
    }

    /// <summary>
    /// The guild entries start here and run, mixed with other entries, to near the end of the
    /// class. Each is an independent property; nothing groups them beyond the shared UI_Guild text
    /// at the start of their names and keys.
    /// </summary>
    public static string UI_Guild_List
    {
        get
        {
            return Lan ("UI_Guild_List");
        }
    }

    public static string UI_Guild_Name
    {
        get
        {
            return Lan ("UI_Guild_Name");
        }
    }

    public static string UI_Guild_Rank
    {
        get
        {
            return Lan ("UI_Guild_Rank");
        }
    }

    public static string UI_Guild_Desc
    {
        get
        {
            return Lan ("UI_Guild_Desc");
        }
    }

    public static string UI_Guild_Level
    {
        get
        {
            return Lan ("UI_Guild_Level");
        }
    }

    public static string UI_Guild_Leader
    {
        get
        {
            return Lan ("UI_Guild_Leader");
        }
    }

    public static string UI_Guild_Member
    {
        get
        {
            return Lan ("UI_Guild_Member");
        }
    }

    public static string UI_Guild_Zhanli
    {
        get
        {
            return Lan ("UI_Guild_Zhanli");
        }
    }

    public static string UI_Guild_Notice
    {
        get
        {
            return Lan ("UI_Guild_Notice");
        }
    }

    public static string UI_Guild_News
    {
        get
        {
            return Lan ("UI_Guild_News");
        }
    }

    public static string UI_Guild_CurExp
    {
        get
        {
            return Lan ("UI_Guild_CurExp");
        }
    }

    public static string UI_Guild_Tech
    {
        get
        {
            return Lan ("UI_Guild_Tech");
        }
    }

    public static string UI_Guild_Apply
    {
        get
        {
            return Lan ("UI_Guild_Apply");
        }
    }

    public static string UI_Guild_CancelApply
    {
        get
        {
            return Lan ("UI_Guild_CancelApply");
        }
    }

    public static string UI_Guild_DoApply
    {
        get
        {
            return Lan ("UI_Guild_DoApply");
        }
    }

    public static string UI_Guild_DoCancelApply
    {
        get
        {
            return Lan ("UI_Guild_DoCancelApply");
        }
    }

    /// <summary>
    /// The Msg entries are named as a family only by their shared text. Each still passes just its
    /// own literal; for example, this one sends "UI_Guild_Msg_NOT_EXIST".
    /// </summary>
    public static string UI_Guild_Msg_NOT_EXIST
    {
        get
        {
            return Lan ("UI_Guild_Msg_NOT_EXIST");
        }
    }

    public static string UI_Guild_Msg_Full
    {
        get
        {
            return Lan ("UI_Guild_Msg_Full");
        }
    }

    public static string UI_Guild_Msg_Passed
    {
        get
        {
            return Lan ("UI_Guild_Msg_Passed");
        }
    }

    public static string UI_Guild_Msg_CreateGuildSucceed
    {
        get
        {
            return Lan ("UI_Guild_Msg_CreateGuildSucceed");
        }
    }

    public static string UI_Guild_Msg_InvalidName
    {
        get
        {
            return Lan ("UI_Guild_Msg_InvalidName");
        }
    }

    public static string UI_Guild_Msg_FormatName
    {
        get
        {
            return Lan ("UI_Guild_Msg_FormatName");
        }
    }

    public static string UI_Guild_Msg_SensitiveName
    {
        get
        {
            return Lan ("UI_Guild_Msg_SensitiveName");
        }
    }

    public static string UI_Guild_Msg_CreateConfirm
    {
        get
        {
            return Lan ("UI_Guild_Msg_CreateConfirm");
        }
    }

    public static string UI_Guild_Msg_EnterConfirm
    {
        get
        {
            return Lan ("UI_Guild_Msg_EnterConfirm");
        }
    }

    public static string UI_Guild_LimitMember
    {
        get
        {
            return Lan ("UI_Guild_LimitMember");
        }
    }

    public static string UI_Guild_LimitTech
    {
        get
        {
            return Lan ("UI_Guild_LimitTech");
        }
    }

    public static string UI_Guild_CurContribute
    {
        get
        {
            return Lan ("UI_Guild_CurContribute");
        }
    }

    public static string UI_Guild_CostDonation
    {
        get
        {
            return Lan ("UI_Guild_CostDonation");
        }
    }

    public static string UI_Guild_GetDonation
    {
        get
        {
            return Lan ("UI_Guild_GetDonation");
        }
    }

    public static string UI_Guild_CannotDonation
    {
        get
        {
            return Lan ("UI_Guild_CannotDonation");
        }
    }

    public static string UI_Guild_HasDonation
    {
        get
        {
            return Lan ("UI_Guild_HasDonation");
        }
    }

    public static string UI_Guild_DonationSuccess
    {
        get
        {
            return Lan ("UI_Guild_DonationSuccess");
        }
    }

    public static string UI_Guild_ConfirmDonation
    {
        get
        {
            return Lan ("UI_Guild_ConfirmDonation");
        }
    }

    public static string UI_Guild_LevelTop
    {
        get
        {
            return Lan ("UI_Guild_LevelTop");
        }
    }

    public static string UI_Guild_News_Donation
    {
        get
        {
            return Lan ("UI_Guild_News_Donation");
        }
    }

    public static string UI_Guild_DisConfirm01
    {
        get
        {
            return Lan ("UI_Guild_DisConfirm01");
        }
    }

    public static string UI_Guild_DisConfirm02
    {
        get
        {
            return Lan ("UI_Guild_DisConfirm02");
        }
    }

    /// <summary>
    /// From here on, many declarations have a blank line between the name and the opening brace.
    /// This is layout only and does not change the property.
    /// </summary>
    public static string UI_Guild_DissolveSuccess

    {
        get
        {
            return Lan ("UI_Guild_DissolveSuccess");
        }
    }

    public static string UI_Guild_Content_Err01

    {
        get
        {
            return Lan ("UI_Guild_Content_Err01");
        }
    }

    public static string UI_Guild_Content_Err02

    {
        get
        {
            return Lan ("UI_Guild_Content_Err02");
        }
    }

    public static string UI_Guild_Content_Err03

    {
        get
        {
            return Lan ("UI_Guild_Content_Err03");
        }
    }

    public static string UI_Guild_NoticeModifDone

    {
        get
        {
            return Lan ("UI_Guild_NoticeModifDone");
        }
    }

    public static string UI_Guild_DescModifDone

    {
        get
        {
            return Lan ("UI_Guild_DescModifDone");
        }
    }

    public static string UI_Guild_LimitChar01

    {
        get
        {
            return Lan ("UI_Guild_LimitChar01");
        }
    }

    public static string UI_Guild_LimitChar02

    {
        get
        {
            return Lan ("UI_Guild_LimitChar02");
        }
    }

    public static string UI_Guild_Cancel_Applied

    {
        get
        {
            return Lan ("UI_Guild_Cancel_Applied");
        }
    }

    public static string UI_Guild_PassedOther

    {
        get
        {
            return Lan ("UI_Guild_PassedOther");
        }
    }

    public static string UI_Guild_PassedAlready

    {
        get
        {
            return Lan ("UI_Guild_PassedAlready");
        }
    }

    public static string UI_Guild_Apply_Pass

    {
        get
        {
            return Lan ("UI_Guild_Apply_Pass");
        }
    }

    public static string UI_Guild_Apply_Passed

    {
        get
        {
            return Lan ("UI_Guild_Apply_Passed");
        }
    }

    public static string UI_Guild_Apply_Success

    {
        get
        {
            return Lan ("UI_Guild_Apply_Success");
        }
    }

    public static string UI_Guild_RefuseAllConfirm

    {
        get
        {
            return Lan ("UI_Guild_RefuseAllConfirm");
        }
    }

    /// <summary>
    /// The four tech names are separate properties, not an array or indexer. Code that needs the
    /// n-th name must choose the property itself; picking the third means reading
    /// UI_GuildTechName03, which passes "UI_GuildTechName03" to Lan.
    /// </summary>
    public static string UI_GuildTechName01

    {
        get
        {
            return Lan ("UI_GuildTechName01");
        }
    }

    public static string UI_GuildTechName02

    {
        get
        {
            return Lan ("UI_GuildTechName02");
        }
    }

    public static string UI_GuildTechName03

    {
        get
        {
            return Lan ("UI_GuildTechName03");
        }
    }

    public static string UI_GuildTechName04

    {
        get
        {
            return Lan ("UI_GuildTechName04");
        }
    }

    /// <summary>
    /// The descriptions use the same 01 to 04 suffixes as the tech names above. Only that shared
    /// suffix pairs UI_GuildTechDesc02 with UI_GuildTechName02; no code here links the two.
    /// </summary>
    public static string UI_GuildTechDesc01

    {
        get
        {
            return Lan ("UI_GuildTechDesc01");
        }
    }

    public static string UI_GuildTechDesc02

    {
        get
        {
            return Lan ("UI_GuildTechDesc02");
        }
    }

    public static string UI_GuildTechDesc03

    {
        get
        {
            return Lan ("UI_GuildTechDesc03");
        }
    }

    public static string UI_GuildTechDesc04

    {
        get
        {
            return Lan ("UI_GuildTechDesc04");
        }
    }

    public static string UI_GuildTechCur

    {
        get
        {
            return Lan ("UI_GuildTechCur");
        }
    }

    public static string UI_GuildTechNext

    {
        get
        {
            return Lan ("UI_GuildTechNext");
        }
    }

    public static string UI_GuildTechMaxLevel

    {
        get
        {
            return Lan ("UI_GuildTechMaxLevel");
        }
    }

    public static string UI_GuildJoinNum

    {
        get
        {
            return Lan ("UI_GuildJoinNum");
        }
    }

    /// <summary>
    /// The time and description entries are interleaved but their counts differ. Two time entries,
    /// 01 and 02, sit beside five description entries, 01 to 05, so a matching suffix does not mean
    /// every description has a time.
    /// </summary>
    public static string UI_GuildActivityTime01

    {
        get
        {
            return Lan ("UI_GuildActivityTime01");
        }
    }

    public static string UI_GuildActivityDesc01

    {
        get
        {
            return Lan ("UI_GuildActivityDesc01");
        }
    }

    public static string UI_GuildActivityTime02

    {
        get
        {
            return Lan ("UI_GuildActivityTime02");
        }
    }

    public static string UI_GuildActivityDesc02

    {
        get
        {
            return Lan ("UI_GuildActivityDesc02");
        }
    }

    public static string UI_GuildActivityDesc03

    {
        get
        {
            return Lan ("UI_GuildActivityDesc03");
        }
    }

    public static string UI_GuildActivityDesc04

    {
        get
        {
            return Lan ("UI_GuildActivityDesc04");
        }
    }

    public static string UI_GuildActivityDesc05

    {
        get
        {
            return Lan ("UI_GuildActivityDesc05");
        }
    }

    public static string UI_GuildActivityNews

    {
        get
        {
            return Lan ("UI_GuildActivityNews");
        }
    }

    /// <summary>
    /// These are three separate post-name properties, suffixed 01 to 03, each passing its own
    /// literal with the two-digit suffix included.
    /// </summary>
    public static string UI_GuildPostName01

    {
        get
        {
            return Lan ("UI_GuildPostName01");
        }
    }

    public static string UI_GuildPostName02

    {
        get
        {
            return Lan ("UI_GuildPostName02");
        }
    }

    public static string UI_GuildPostName03

    {
        get
        {
            return Lan ("UI_GuildPostName03");
        }
    }

    public static string UI_GuildVisitDesc

    {
        get
        {
            return Lan ("UI_GuildVisitDesc");
        }
    }

    /// <summary>
    /// The visit error entries, 01 to 04, each return Lan's result for their own key. Which one a
    /// caller should show is decided by that caller, not here.
    /// </summary>
    public static string UI_GuildVisitErr01

    {
        get
        {
            return Lan ("UI_GuildVisitErr01");
        }
    }

    public static string UI_GuildVisitErr02

    {
        get
        {
            return Lan ("UI_GuildVisitErr02");
        }
    }

    public static string UI_GuildVisitErr03

    {
        get
        {
            return Lan ("UI_GuildVisitErr03");
        }
    }

    public static string UI_GuildVisitErr04

    {
        get
        {
            return Lan ("UI_GuildVisitErr04");
        }
    }

    /// <summary>
    /// The exile error series is split across the class. 01 and 02 are here, 03 and 04 come after
    /// UI_Guild_CannotBeSelf, and 05 and 06 come after UI_Guild_Exist_Name. A search for
    /// "UI_GuildExileErr" finds all six.
    /// </summary>
    public static string UI_GuildExileErr01

    {
        get
        {
            return Lan ("UI_GuildExileErr01");
        }
    }

    public static string UI_GuildExileErr02

    {
        get
        {
            return Lan ("UI_GuildExileErr02");
        }
    }

    public static string UI_Guild_DoSuccess

    {
        get
        {
            return Lan ("UI_Guild_DoSuccess");
        }
    }

    /// <summary>
    /// The five member notices, 01 to 05, are contiguous. Like the other numbered series, each
    /// suffix is fixed text inside the literal rather than a parameter.
    /// </summary>
    public static string UI_Guild_MemberNotice01

    {
        get
        {
            return Lan ("UI_Guild_MemberNotice01");
        }
    }

    public static string UI_Guild_MemberNotice02

    {
        get
        {
            return Lan ("UI_Guild_MemberNotice02");
        }
    }

    public static string UI_Guild_MemberNotice03

    {
        get
        {
            return Lan ("UI_Guild_MemberNotice03");
        }
    }

    public static string UI_Guild_MemberNotice04

    {
        get
        {
            return Lan ("UI_Guild_MemberNotice04");
        }
    }

    public static string UI_Guild_MemberNotice05

    {
        get
        {
            return Lan ("UI_Guild_MemberNotice05");
        }
    }

    public static string UI_Guild_EnterNotice

    {
        get
        {
            return Lan ("UI_Guild_EnterNotice");
        }
    }

    public static string UI_Guild_RewardTitle

    {
        get
        {
            return Lan ("UI_Guild_RewardTitle");
        }
    }

    public static string UI_Guild_PickFirst

    {
        get
        {
            return Lan ("UI_Guild_PickFirst");
        }
    }

    /// <summary>
    /// Notices 01 to 04 of this series are here, and UI_Guild_CornucopiaNotice05 appears further
    /// down, after UI_Guild_ApplyErr01. The gap is only one of position; that property follows the
    /// same pattern.
    /// </summary>
    public static string UI_Guild_CornucopiaNotice01

    {
        get
        {
            return Lan ("UI_Guild_CornucopiaNotice01");
        }
    }

    public static string UI_Guild_CornucopiaNotice02

    {
        get
        {
            return Lan ("UI_Guild_CornucopiaNotice02");
        }
    }

    public static string UI_Guild_CornucopiaNotice03

    {
        get
        {
            return Lan ("UI_Guild_CornucopiaNotice03");
        }
    }

    public static string UI_Guild_CornucopiaNotice04

    {
        get
        {
            return Lan ("UI_Guild_CornucopiaNotice04");
        }
    }

    /// <summary>
    /// The chat keys are spread through the class: UI_Chat_StartTalk comes earlier, these two are
    /// together, and UI_Chat_FriendList comes later. Nothing ties them together beyond the shared
    /// text.
    /// </summary>
    public static string UI_Chat_World

    {
        get
        {
            return Lan ("UI_Chat_World");
        }
    }

    public static string UI_Chat_Guild

    {
        get
        {
            return Lan ("UI_Chat_Guild");
        }
    }

    public static string UI_Guild_Limit

    {
        get
        {
            return Lan ("UI_Guild_Limit");
        }
    }

    /// <summary>
    /// This entry and UI_Guild_NoGuild further down are separate properties with separate literals.
    /// Each returns only what Lan gives for its own key, whatever that text is.
    /// </summary>
    public static string UI_Guild_NotJoin

    {
        get
        {
            return Lan ("UI_Guild_NotJoin");
        }
    }

    public static string UI_Guild_Quit

    {
        get
        {
            return Lan ("UI_Guild_Quit");
        }
    }

    public static string UI_Guild_QuitConfirm

    {
        get
        {
            return Lan ("UI_Guild_QuitConfirm");
        }
    }

    public static string UI_Guild_TotalContribute

    {
        get
        {
            return Lan ("UI_Guild_TotalContribute");
        }
    }

    public static string UI_Guild_BeVisit

    {
        get
        {
            return Lan ("UI_Guild_BeVisit");
        }
    }

    public static string UI_Guild_DontVisitYourSelf

    {
        get
        {
            return Lan ("UI_Guild_DontVisitYourSelf");
        }
    }

    public static string UI_Guild_CannotBeSelf

    {
        get
        {
            return Lan ("UI_Guild_CannotBeSelf");
        }
    }

    public static string UI_GuildExileErr03

    {
        get
        {
            return Lan ("UI_GuildExileErr03");
        }
    }

    public static string UI_GuildExileErr04

    {
        get
        {
            return Lan ("UI_GuildExileErr04");
        }
    }

    public static string UI_GuildBeKick

    {
        get
        {
            return Lan ("UI_GuildBeKick");
        }
    }

    public static string UI_GuildMemberOnline

    {
        get
        {
            return Lan ("UI_GuildMemberOnline");
        }
    }

    public static string UI_GuildApplyMsg01

    {
        get
        {
            return Lan ("UI_GuildApplyMsg01");
        }
    }

    public static string UI_GuildApplyMsg02

    {
        get
        {
            return Lan ("UI_GuildApplyMsg02");
        }
    }

    public static string UI_Guild_NoGuild

    {
        get
        {
            return Lan ("UI_Guild_NoGuild");
        }
    }

    public static string UI_Guild_GuildIsFull

    {
        get
        {
            return Lan ("UI_Guild_GuildIsFull");
        }
    }

    public static string UI_Guild_ApplyAlready

    {
        get
        {
            return Lan ("UI_Guild_ApplyAlready");
        }
    }

    /// <summary>
    /// The literal matches the property's spelling exactly, as with the other entries, so both must
    /// be kept in step when either is edited.
    /// </summary>
    public static string UI_Guild_LeardLimit

    {
        get
        {
            return Lan ("UI_Guild_LeardLimit");
        }
    }

    public static string UI_Guild_DoFail

    {
        get
        {
            return Lan ("UI_Guild_DoFail");
        }
    }

    public static string UI_Guild_LeaveScene

    {
        get
        {
            return Lan ("UI_Guild_LeaveScene");
        }
    }

    public static string UI_Guild_DefaultNotice01

    {
        get
        {
            return Lan ("UI_Guild_DefaultNotice01");
        }
    }

    public static string UI_Guild_DefaultNotice02

    {
        get
        {
            return Lan ("UI_Guild_DefaultNotice02");
        }
    }

    public static string UI_Guild_Privilege

    {
        get
        {
            return Lan ("UI_Guild_Privilege");
        }
    }

    public static string UI_Guild_PromoteErr01

    {
        get
        {
            return Lan ("UI_Guild_PromoteErr01");
        }
    }

    public static string UI_Guild_PromoteErr02

    {
        get
        {
            return Lan ("UI_Guild_PromoteErr02");
        }
    }

    public static string UI_Guild_ApplyErr01

    {
        get
        {
            return Lan ("UI_Guild_ApplyErr01");
        }
    }

    public static string UI_Guild_CornucopiaNotice05

    {
        get
        {
            return Lan ("UI_Guild_CornucopiaNotice05");
        }
    }

    /// <summary>
    /// The News_Format entries here are 02, 03 and 04. They are independent of UI_Guild_News and
    /// UI_Guild_News_Donation, which pass different literals.
    /// </summary>
    public static string UI_Guild_News_Format02

    {
        get
        {
            return Lan ("UI_Guild_News_Format02");
        }
    }

    public static string UI_Guild_News_Format03

    {
        get
        {
            return Lan ("UI_Guild_News_Format03");
        }
    }

    public static string UI_Guild_News_Format04

    {
        get
        {
            return Lan ("UI_Guild_News_Format04");
        }
    }

    public static string UI_Guild_HasDonationErr01

    {
        get
        {
            return Lan ("UI_Guild_HasDonationErr01");
        }
    }

    public static string UI_Guild_ContributeName

    {
        get
        {
            return Lan ("UI_Guild_ContributeName");
        }
    }

    public static string UI_Guild_Exist_Name

    {
        get
        {
            return Lan ("UI_Guild_Exist_Name");
        }
    }

    public static string UI_GuildExileErr05

    {
        get
        {
            return Lan ("UI_GuildExileErr05");
        }
    }

    public static string UI_GuildExileErr06

    {
        get
        {
            return Lan ("UI_GuildExileErr06");
        }
    }

    public static string UI_GuildApplied

    {
        get
        {
            return Lan ("UI_GuildApplied");
        }
    }

    public static string UI_Guild_MemberFull

    {
        get
        {
            return Lan ("UI_Guild_MemberFull");
        }
    }

    public static string UI_Guild_AutoDis

    {
        get
        {
            return Lan ("UI_Guild_AutoDis");
        }
    }

    public static string UI_Guild_HasApplyAlready

    {
        get
        {
            return Lan ("UI_Guild_HasApplyAlready");
        }
    }

    /// <summary>
    /// Titles 01 to 09 are here and 10 to 13 come after Received, giving thirteen UI_Guild_Title
    /// properties in all. Each uses a two-digit suffix, so formatting a number as n.ToString("00")
    /// and adding it to "UI_Guild_Title" would give the key of the same name, for example 3 giving
    /// "UI_Guild_Title03".
    /// </summary>
    public static string UI_Guild_Title01

    {
        get
        {
            return Lan ("UI_Guild_Title01");
        }
    }

    public static string UI_Guild_Title02

    {
        get
        {
            return Lan ("UI_Guild_Title02");
        }
    }

    public static string UI_Guild_Title03

    {
        get
        {
            return Lan ("UI_Guild_Title03");
        }
    }

    public static string UI_Guild_Title04

    {
        get
        {
            return Lan ("UI_Guild_Title04");
        }
    }

    public static string UI_Guild_Title05

    {
        get
        {
            return Lan ("UI_Guild_Title05");
        }
    }

    public static string UI_Guild_Title06

    {
        get
        {
            return Lan ("UI_Guild_Title06");
        }
    }

    public static string UI_Guild_Title07

    {
        get
        {
            return Lan ("UI_Guild_Title07");
        }
    }

    public static string UI_Guild_Title08

    {
        get
        {
            return Lan ("UI_Guild_Title08");
        }
    }

    public static string UI_Guild_Title09

    {
        get
        {
            return Lan ("UI_Guild_Title09");
        }
    }

    /// <summary>
    /// Buttons 01 to 14 are here and 15 to 20 follow UI_Guild_Title13, giving twenty
    /// UI_Guild_Button properties in all, every one with a two-digit suffix.
    /// </summary>
    public static string UI_Guild_Button01

    {
        get
        {
            return Lan ("UI_Guild_Button01");
        }
    }

    public static string UI_Guild_Button02

    {
        get
        {
            return Lan ("UI_Guild_Button02");
        }
    }

    public static string UI_Guild_Button03

    {
        get
        {
            return Lan ("UI_Guild_Button03");
        }
    }

    public static string UI_Guild_Button04

    {
        get
        {
            return Lan ("UI_Guild_Button04");
        }
    }

    public static string UI_Guild_Button05

    {
        get
        {
            return Lan ("UI_Guild_Button05");
        }
    }

    public static string UI_Guild_Button06

    {
        get
        {
            return Lan ("UI_Guild_Button06");
        }
    }

    public static string UI_Guild_Button07

    {
        get
        {
            return Lan ("UI_Guild_Button07");
        }
    }

    public static string UI_Guild_Button08

    {
        get
        {
            return Lan ("UI_Guild_Button08");
        }
    }

    public static string UI_Guild_Button09

    {
        get
        {
            return Lan ("UI_Guild_Button09");
        }
    }

    public static string UI_Guild_Button10

    {
        get
        {
            return Lan ("UI_Guild_Button10");
        }
    }

    public static string UI_Guild_Button11

    {
        get
        {
            return Lan ("UI_Guild_Button11");
        }
    }

    public static string UI_Guild_Button12

    {
        get
        {
            return Lan ("UI_Guild_Button12");
        }
    }

    public static string UI_Guild_Button13

    {
        get
        {
            return Lan ("UI_Guild_Button13");
        }
    }

    public static string UI_Guild_Button14

    {
        get
        {
            return Lan ("UI_Guild_Button14");
        }
    }

    /// <summary>
    /// Short keys such as "Worth" have no prefix. Any other code that passes the same literal to
    /// Lan makes the same call as this getter.
    /// </summary>
    public static string Worth

    {
        get
        {
            return Lan ("Worth");
        }
    }

    public static string TeamSupport

    {
        get
        {
            return Lan ("TeamSupport");
        }
    }

    /// <summary>
    /// The digits in Final8, Final4 and Final2 are part of the name and the literal, not an
    /// argument. Reading Final4 passes "Final4", and Final, without digits, is a fourth, separate
    /// key.
    /// </summary>
    public static string Final8

    {
        get
        {
            return Lan ("Final8");
        }
    }

    public static string Final4

    {
        get
        {
            return Lan ("Final4");
        }
    }

    public static string Final2

    {
        get
        {
            return Lan ("Final2");
        }
    }

    public static string Final

    {
        get
        {
            return Lan ("Final");
        }
    }

    public static string Win

    {
        get
        {
            return Lan ("Win");
        }
    }

    public static string Lose

    {
        get
        {
            return Lan ("Lose");
        }
    }

    public static string OnGoing

    {
        get
        {
            return Lan ("OnGoing");
        }
    }

    public static string ServerBelong

    {
        get
        {
            return Lan ("ServerBelong");
        }
    }

    public static string LeftChallenge

    {
        get
        {
            return Lan ("LeftChallenge");
        }
    }

    /// <summary>
    /// Receive and Received are separate keys that differ by one trailing "d". A slip between the
    /// two compiles without error, because both properties exist.
    /// </summary>
    public static string Receive

    {
        get
        {
            return Lan ("Receive");
        }
    }

    public static string Received

    {
        get
        {
            return Lan ("Received");
        }
    }

    public static string UI_Guild_Title10

    {
        get
        {
            return Lan ("UI_Guild_Title10");
        }
    }

    public static string UI_Guild_Title11

    {
        get
        {
            return Lan ("UI_Guild_Title11");
        }
    }

    public static string UI_Guild_Title12

    {
        get
        {
            return Lan ("UI_Guild_Title12");
        }
    }

    public static string UI_Guild_Title13

    {
        get
        {
            return Lan ("UI_Guild_Title13");
        }
    }

    public static string UI_Guild_Button15

    {
        get
        {
            return Lan ("UI_Guild_Button15");
        }
    }

    public static string UI_Guild_Button16

    {
        get
        {
            return Lan ("UI_Guild_Button16");
        }
    }

    public static string UI_Guild_Button17

    {
        get
        {
            return Lan ("UI_Guild_Button17");
        }
    }

    public static string UI_Guild_Button18

    {
        get
        {
            return Lan ("UI_Guild_Button18");
        }
    }

    public static string UI_Guild_Button19

    {
        get
        {
            return Lan ("UI_Guild_Button19");
        }
    }

    public static string UI_Guild_Button20

    {
        get
        {
            return Lan ("UI_Guild_Button20");
        }
    }

    /// <summary>
    /// This entry passes "UI_Arena_CountNotEnough". It is separate from UI_Arena_NotOpen near the
    /// top of the class, which passes its own literal.
    /// </summary>
    public static string UI_Arena_CountNotEnough

    {
        get
        {
            return Lan ("UI_Arena_CountNotEnough");
        }
    }

    public static string UI_Chat_FriendList

    {
        get
        {
            return Lan ("UI_Chat_FriendList");
        }
    }

    public static string UI_Guild_Fight

    {
        get
        {
            return Lan ("UI_Guild_Fight");
        }
    }

    public static string UI_Guild_Applyed_Max

    {
        get
        {
            return Lan ("UI_Guild_Applyed_Max");
        }
    }

    public static string UI_Guild_HasGuild

    {
        get
        {
            return Lan ("UI_Guild_HasGuild");
        }
    }

    public static string UI_Guild_MemberMax

    {
        get
        {
            return Lan ("UI_Guild_MemberMax");
        }
    }

    /// <summary>
    /// The key is spelled the same as the property, odd spelling included, in line with the rule
    /// that name and literal match.
    /// </summary>
    public static string WeatherToChangeName
    {
        get
        {
            return Lan ("WeatherToChangeName");
        }
    }

    /// <summary>
    /// This title series has one-digit suffixes, 1 to 6, while the guild titles use two digits.
    /// Building a key from a number would need "UI_Char_Info_Title3" here but "UI_Guild_Title03"
    /// there, so the two series cannot share one formatting rule.
    /// </summary>
    public static string UI_Char_Info_Title1
    {
        get
        {
            return Lan ("UI_Char_Info_Title1");
        }
    }

    public static string UI_Char_Info_Title2
    {
        get
        {
            return Lan ("UI_Char_Info_Title2");
        }
    }

    public static string UI_Char_Info_Title3
    {
        get
        {
            return Lan ("UI_Char_Info_Title3");
        }
    }

    public static string UI_Char_Info_Title4
    {
        get
        {
            return Lan ("UI_Char_Info_Title4");
        }
    }

    public static string UI_Char_Info_Title5
    {
        get
        {
            return Lan ("UI_Char_Info_Title5");
        }
    }

    public static string UI_Char_Info_Title6
    {
        get
        {
            return Lan ("UI_Char_Info_Title6");
        }
    }

    public static string PVPGuessPrompt
    {
        get
        {
            return Lan ("PVPGuessPrompt");
        }
    }

    /// <summary>
    /// The extra space between static and string is layout only; this property is declared the same
    /// way as the others.
    /// </summary>
    public static  string UI_Char_Info_DoSuccess
    {
        get
        {
            return Lan ("UI_Char_Info_DoSuccess");
        }
    }

    public static string NotFindTarget
    {
        get
        {
            return Lan ("NotFindTarget");
        }
    }

    public static string SaveSuccess
    {
        get
        {
            return Lan ("SaveSuccess");
        }
    }

    public static string GuessQuery
    {
        get
        {
            return Lan ("GuessQuery");
        }
    }

    public static string UI_SuperPVP_No_Ready
    {
        get
        {
            return Lan ("UI_SuperPVP_No_Ready");
        }
    }

    /// <summary>
    /// Dragon, Tiger, Rosefinch and Redtortoise are four separate properties with bare keys. They
    /// are related only by where they are declared; nothing here orders them.
    /// </summary>
    public static string Dragon
    {
        get
        {
            return Lan ("Dragon");
        }
    }

    public static string Tiger
    {
        get
        {
            return Lan ("Tiger");
        }
    }

    public static string Rosefinch
    {
        get
        {
            return Lan ("Rosefinch");
        }
    }

    public static string Redtortoise
    {
        get
        {
            return Lan ("Redtortoise");
        }
    }

    /// <summary>
    /// This key is "UI_TuiTu_CleanResult", with a capital T in TuiTu. The first property in the
    /// class sends "UI_Tuitu_Clean" with a lower-case t, so the two literals differ in case as well
    /// as in ending.
    /// </summary>
    public static string UI_TuiTu_CleanResult
    {
        get
        {
            return Lan ("UI_TuiTu_CleanResult");
        }
    }

    public static string UI_GuildActivity_Name
    {
        get
        {
            return Lan ("UI_GuildActivity_Name");
        }
    }

    /// <summary>
    /// The three war-situation keys and UI_WAR_OFFLINERECORD are all upper case, and they are
    /// passed to Lan in exactly that case.
    /// </summary>
    public static string UI_WARSITUATION_CANCHALL
    {
        get
        {
            return Lan ("UI_WARSITUATION_CANCHALL");
        }
    }

    public static string UI_WARSITUATION_VICTOR
    {
        get
        {
            return Lan ("UI_WARSITUATION_VICTOR");
        }
    }

    public static string UI_WARSITUATION_FAIL
    {
        get
        {
            return Lan ("UI_WARSITUATION_FAIL");
        }
    }

    public static string UI_WAR_OFFLINERECORD
    {
        get
        {
            return Lan ("UI_WAR_OFFLINERECORD");
        }
    }

    /// <summary>
    /// Guessing, Challenging and Resting are three bare keys. Choosing which one to read depends on
    /// the caller's own state; the properties themselves take no input.
    /// </summary>
    public static string Guessing
    {
        get
        {
            return Lan ("Guessing");
        }
    }

    public static string Challenging
    {
        get
        {
            return Lan ("Challenging");
        }
    }

    public static string Resting
    {
        get
        {
            return Lan ("Resting");
        }
    }

    /// <summary>
    /// The login-talk series runs without gaps from 01 to 34, with two-digit suffixes throughout.
    /// Reading entry 7 means UI_LoginTalk_Content07, which passes "UI_LoginTalk_Content07"; there
    /// is no indexer, so a caller stepping through the series must name each property or build the
    /// key itself.
    /// </summary>
    public static string UI_LoginTalk_Content01
    {
        get
        {
            return Lan ("UI_LoginTalk_Content01");
        }
    }

    public static string UI_LoginTalk_Content02
    {
        get
        {
            return Lan ("UI_LoginTalk_Content02");
        }
    }

    public static string UI_LoginTalk_Content03
    {
        get
        {
            return Lan ("UI_LoginTalk_Content03");
        }
    }

    public static string UI_LoginTalk_Content04
    {
        get
        {
            return Lan ("UI_LoginTalk_Content04");
        }
    }

    public static string UI_LoginTalk_Content05
    {
        get
        {
            return Lan ("UI_LoginTalk_Content05");
        }
    }

    public static string UI_LoginTalk_Content06
    {
        get
        {
            return Lan ("UI_LoginTalk_Content06");
        }
    }

    public static string UI_LoginTalk_Content07
    {
        get
        {
            return Lan ("UI_LoginTalk_Content07");
        }
    }

    public static string UI_LoginTalk_Content08
    {
        get
        {
            return Lan ("UI_LoginTalk_Content08");
        }
    }

    public static string UI_LoginTalk_Content09
    {
        get
        {
            return Lan ("UI_LoginTalk_Content09");
        }
    }

    public static string UI_LoginTalk_Content10
    {
        get
        {
            return Lan ("UI_LoginTalk_Content10");
        }
    }

    public static string UI_LoginTalk_Content11
    {
        get
        {
            return Lan ("UI_LoginTalk_Content11");
        }
    }

    public static string UI_LoginTalk_Content12
    {
        get
        {
            return Lan ("UI_LoginTalk_Content12");
        }
    }

    public static string UI_LoginTalk_Content13
    {
        get
        {
            return Lan ("UI_LoginTalk_Content13");
        }
    }
    /// <summary>
    /// The missing blank lines between some of these declarations are layout only; the properties
    /// behave the same as the spaced ones above.
    /// </summary>
    public static string UI_LoginTalk_Content14
    {
        get
        {
            return Lan ("UI_LoginTalk_Content14");
        }
    }

    public static string UI_LoginTalk_Content15
    {
        get
        {
            return Lan ("UI_LoginTalk_Content15");
        }
    }
    public static string UI_LoginTalk_Content16
    {
        get
        {
            return Lan ("UI_LoginTalk_Content16");
        }
    }
    public static string UI_LoginTalk_Content17
    {
        get
        {
            return Lan ("UI_LoginTalk_Content17");
        }
    }
    public static string UI_LoginTalk_Content18
    {
        get
        {
            return Lan ("UI_LoginTalk_Content18");
        }
    }
    public static string UI_LoginTalk_Content19
    {
        get
        {
            return Lan ("UI_LoginTalk_Content19");
        }
    }
    public static string UI_LoginTalk_Content20
    {
        get
        {
            return Lan ("UI_LoginTalk_Content20");
        }
    }

    public static string UI_LoginTalk_Content21
    {
        get
        {
            return Lan ("UI_LoginTalk_Content21");
        }
    }

    public static string UI_LoginTalk_Content22
    {
        get
        {
            return Lan ("UI_LoginTalk_Content22");
        }
    }

    public static string UI_LoginTalk_Content23
    {
        get
        {
            return Lan ("UI_LoginTalk_Content23");
        }
    }

    public static string UI_LoginTalk_Content24
    {
        get
        {
            return Lan ("UI_LoginTalk_Content24");
        }
    }

    public static string UI_LoginTalk_Content25
    {
        get
        {
            return Lan ("UI_LoginTalk_Content25");
        }
    }

    public static string UI_LoginTalk_Content26
    {
        get
        {
            return Lan ("UI_LoginTalk_Content26");
        }
    }

    public static string UI_LoginTalk_Content27
    {
        get
        {
            return Lan ("UI_LoginTalk_Content27");
        }
    }

    public static string UI_LoginTalk_Content28
    {
        get
        {
            return Lan ("UI_LoginTalk_Content28");
        }
    }

    public static string UI_LoginTalk_Content29
    {
        get
        {
            return Lan ("UI_LoginTalk_Content29");
        }
    }

    public static string UI_LoginTalk_Content30
    {
        get
        {
            return Lan ("UI_LoginTalk_Content30");
        }
    }

    public static string UI_LoginTalk_Content31
    {
        get
        {
            return Lan ("UI_LoginTalk_Content31");
        }
    }

    public static string UI_LoginTalk_Content32
    {
        get
        {
            return Lan ("UI_LoginTalk_Content32");
        }
    }

    public static string UI_LoginTalk_Content33
    {
        get
        {
            return Lan ("UI_LoginTalk_Content33");
        }
    }

    public static string UI_LoginTalk_Content34
    {
        get
        {
            // The last entry. A new entry follows the same form: a get-only static string property
            // whose getter returns Lan called with a literal spelled exactly like the property
            // name.
            return Lan ("UI_LoginTalk_Content34");
        }
    }
}
