/*
 * Gives the UI named, localized text and fills the string table those names are looked up in. Each
 * static property passes a string literal equal to its own name to Lan and returns what Lan gives
 * back. Two loaders fill m_allStrings from a CSV text asset. InitialiseLocalText reads a copy
 * bundled under Resources. Initialise is a coroutine that reads the external asset named by
 * ASSET_PATH_NAME, waits for it to load, and only then sets Initialized and calls
 * UTF8String.Initialise. Both loaders use the same decode-and-parse steps and clear m_allStrings
 * before refilling it, and TransferEscapeCharater turns written escape pairs into control
 * characters.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static partial class ConstString
{
    /// <summary>
    /// Every getter below calls Lan on each read and keeps no copy here. The key is the string
    /// literal, not the property name, so renaming a property alone leaves the key it looks up
    /// unchanged.
    /// </summary>
    public static string UI_Left_Answer
    {
        get { return Lan("UI_Left_Answer"); }
    }
    public static string UI_Correct_Answer_Count
    {
        get { return Lan("UI_Correct_Answer_Count"); }
    }
    public static string UI_Answer_Count
    {
        get { return Lan("UI_Answer_Count"); }
    }

    public static string UI_Answer_Close_Cur_Panel
    {
        get { return Lan("UI_Answer_Close_Cur_Panel"); }
    }
    public static string UI_Count_Down_Bigger_Than_10
    {
        get { return Lan("UI_Count_Down_Bigger_Than_10"); }
    }
    public static string UI_Count_Down_Smaller_Than_10
    {
        get { return Lan("UI_Count_Down_Smaller_Than_10"); }
    }
    public static string UI_Answer_Reward
    {
        get { return Lan("UI_Answer_Reward"); }
    }

    public static string UI_Get_Answer_Count
    {
        get { return Lan("UI_Get_Answer_Count"); }
    }

    public static string UI_Smriti_Original_Need
    {
        get { return Lan("UI_Smriti_Original_Need"); }
    }
    public static string UI_Jiuyan_Add_Value
    {
        get { return Lan("UI_Jiuyan_Add_Value"); }
    }
    public static string UI_Jiuyan_Left_Count
    {
        get { return Lan("UI_Jiuyan_Left_Count"); }
    }

    public static string UI_Red_Pocket_Count
    {
        get { return Lan("UI_Red_Pocket_Count"); }
    }
    public static string UI_Red_Pocket_Not_Enough
    {
        get { return Lan("UI_Red_Pocket_Not_Enough"); }
    }
    public static string UI_Jiuyan_No_Enough_Res
    {
        get { return Lan("UI_Jiuyan_No_Enough_Res"); }
    }
    /// <summary>
    /// UI_Rebel_Fate_01 to _10 form a numbered run here. _11 of the same family is declared later,
    /// after PRT_DISANXI_RESOURCE.
    /// </summary>
    public static string UI_Rebel_Fate_01
    {
        get { return Lan("UI_Rebel_Fate_01"); }
    }
    public static string UI_Rebel_Fate_02
    {
        get { return Lan("UI_Rebel_Fate_02"); }
    }
    public static string UI_Rebel_Fate_03
    {
        get { return Lan("UI_Rebel_Fate_03"); }
    }
    public static string UI_Rebel_Fate_04
    {
        get { return Lan("UI_Rebel_Fate_04"); }
    }
    public static string UI_Rebel_Fate_05
    {
        get { return Lan("UI_Rebel_Fate_05"); }
    }
    public static string UI_Rebel_Fate_06
    {
        get { return Lan("UI_Rebel_Fate_06"); }
    }
    public static string UI_Rebel_Fate_07
    {
        get { return Lan("UI_Rebel_Fate_07"); }
    }
    public static string UI_Rebel_Fate_08
    {
        get { return Lan("UI_Rebel_Fate_08"); }
    }
    public static string UI_Rebel_Fate_09
    {
        get { return Lan("UI_Rebel_Fate_09"); }
    }
    public static string UI_Rebel_Fate_10
    {
        get { return Lan("UI_Rebel_Fate_10"); }
    }

    /// <summary>
    /// Fifteen numbered keys, UI_FunnyLoading_Text01 to Text15, each have their own getter. Nothing
    /// here reaches them by number, so adding a sixteenth means adding another property.
    /// </summary>
    public static string UI_FunnyLoading_Text01
    {
        get { return Lan("UI_FunnyLoading_Text01"); }
    }

    public static string UI_FunnyLoading_Text02
    {
        get { return Lan("UI_FunnyLoading_Text02"); }
    }

    public static string UI_FunnyLoading_Text03
    {
        get { return Lan("UI_FunnyLoading_Text03"); }
    }

    public static string UI_FunnyLoading_Text04
    {
        get { return Lan("UI_FunnyLoading_Text04"); }
    }

    public static string UI_FunnyLoading_Text05
    {
        get { return Lan("UI_FunnyLoading_Text05"); }
    }

    public static string UI_FunnyLoading_Text06
    {
        get { return Lan("UI_FunnyLoading_Text06"); }
    }

    public static string UI_FunnyLoading_Text07
    {
        get { return Lan("UI_FunnyLoading_Text07"); }
    }

    public static string UI_FunnyLoading_Text08
    {
        get { return Lan("UI_FunnyLoading_Text08"); }
    }

    public static string UI_FunnyLoading_Text09
    {
        get { return Lan("UI_FunnyLoading_Text09"); }
    }

    public static string UI_FunnyLoading_Text10
    {
        get { return Lan("UI_FunnyLoading_Text10"); }
    }

    public static string UI_FunnyLoading_Text11
    {
        get { return Lan("UI_FunnyLoading_Text11"); }
    }

    public static string UI_FunnyLoading_Text12
    {
        get { return Lan("UI_FunnyLoading_Text12"); }
    }

    public static string UI_FunnyLoading_Text13
    {
        get { return Lan("UI_FunnyLoading_Text13"); }
    }

    public static string UI_FunnyLoading_Text14
    {
        get { return Lan("UI_FunnyLoading_Text14"); }
    }

    public static string UI_FunnyLoading_Text15
    {
        get { return Lan("UI_FunnyLoading_Text15"); }
    }
    public static string UI_Main_City_Event_Send_Blessing_Left_Count
    {
        get { return Lan("UI_Main_City_Event_Send_Blessing_Left_Count"); }
    }
    public static string UI_Main_City_Event_Receive_Blessing_Left_Count
    {
        get { return Lan("UI_Main_City_Event_Receive_Blessing_Left_Count"); }
    }


    public static string UI_Main_City_Event_Player_Name
    {
        get { return Lan("UI_Main_City_Event_Player_Name"); }
    }

    public static string UI_Main_City_Event_Player_Name_From
    {
        get { return Lan("UI_Main_City_Event_Player_Name_From"); }
    }


    public static string UI_Send_Blessing_Count_Not_Enough
    {
        get { return Lan("UI_Send_Blessing_Count_Not_Enough"); }
    }

    public static string UI_Accept_Blessing_Count_Not_Enough
    {
        get { return Lan("UI_Accept_Blessing_Count_Not_Enough"); }
    }

    public static string UI_Answer_Is_Not_Open
    {
        get { return Lan("UI_Answer_Is_Not_Open"); }
    }

    public static string UI_Answer_Count_Is_Not_Enough
    {
        get { return Lan("UI_Answer_Count_Is_Not_Enough"); }
    }

    public static string UI_Answer_Please_But_Answer_Count
    {
        get { return Lan("UI_Answer_Please_But_Answer_Count"); }
    }

    public static string UI_Answer_Buy_Answer_Count_Limit
    {
        get { return Lan("UI_Answer_Buy_Answer_Count_Limit"); }
    }

    public static string UI_Answer_Buy_Answer_Count_Left
    {
        get { return Lan("UI_Answer_Buy_Answer_Count_Left"); }
    }

    public static string UI_Jiuyan_Is_Not_Open
    {
        get { return Lan("UI_Jiuyan_Is_Not_Open"); }
    }
    public static string UI_Jiuyan_Colddown_Time
    {
        get { return Lan("UI_Jiuyan_Colddown_Time"); }
    }
    public static string UI_Answer_Rule_Introduce
    {
        get { return Lan("UI_Answer_Rule_Introduce"); }
    }
    public static string UI_Answer_Btn_Rank_Reward
    {
        get { return Lan("UI_Answer_Btn_Rank_Reward"); }
    }

    public static string UI_Answer_Btn_Rank
    {
        get { return Lan("UI_Answer_Btn_Rank"); }
    }
    public static string UI_Answer_Btn_Begin_Answer
    {
        get { return Lan("UI_Answer_Btn_Begin_Answer"); }
    }
    public static string UI_Answer_Question_Reward
    {
        get { return Lan("UI_Answer_Question_Reward"); }
    }

    public static string UI_Answer_Btn_Next
    {
        get { return Lan("UI_Answer_Btn_Next"); }
    }
    public static string UI_Answer_Reward_Num1
    {
        get { return Lan("UI_Answer_Reward_Num1"); }
    }

    public static string UI_Answer_Reward_Num2
    {
        get { return Lan("UI_Answer_Reward_Num2"); }
    }

    public static string UI_Answer_Reward_Tip
    {
        get { return Lan("UI_Answer_Reward_Tip"); }
    }


    public static string UI_Jiuyan_Type_Title1
    {
        get { return Lan("UI_Jiuyan_Type_Title1"); }
    }
    public static string UI_Jiuyan_Type_Title2
    {
        get { return Lan("UI_Jiuyan_Type_Title2"); }
    }
    public static string UI_Jiuyan_Consume_Confirm
    {
        get { return Lan("UI_Jiuyan_Consume_Confirm"); }
    }
    public static string UI_Jiuyan_Count_Down_Ing
    {
        get { return Lan("UI_Jiuyan_Count_Down_Ing"); }
    }
    public static string UI_Jiuyan_Consume_Count_Is_Not_Enough
    {
        get { return Lan("UI_Jiuyan_Consume_Count_Is_Not_Enough"); }
    }
    public static string UI_Jiuyan_Type_Title3
    {
        get { return Lan("UI_Jiuyan_Type_Title3"); }
    }

    public static string UI_Jiuyan_Red_Pack_Tip
    {
        get { return Lan("UI_Jiuyan_Red_Pack_Tip"); }
    }
    public static string UI_Jiuyan_Red_Pack_Is_Empty
    {
        get { return Lan("UI_Jiuyan_Red_Pack_Is_Empty"); }
    }
    public static string UI_Jiuyan_Red_Pack_Time_Is_Over
    {
        get { return Lan("UI_Jiuyan_Red_Pack_Time_Is_Over"); }
    }

    public static string UI_Jiuyan_Reward_Title1
    {
        get { return Lan("UI_Jiuyan_Reward_Title1"); }
    }
    public static string UI_Jiuyan_Reward_Title2
    {
        get { return Lan("UI_Jiuyan_Reward_Title2"); }
    }
    public static string UI_Jiuyan_Reward_Title3
    {
        get { return Lan("UI_Jiuyan_Reward_Title3"); }
    }
    public static string UI_Jiuyan_Reward_Tip
    {
        get { return Lan("UI_Jiuyan_Reward_Tip"); }
    }
    public static string UI_Jiuyan_Xiaohao
    {
        get { return Lan("UI_Jiuyan_Xiaohao"); }
    }
    public static string UI_FiveStarTab_Text01
    {
        get { return Lan("UI_FiveStarTab_Text01"); }
    }
    public static string UI_FiveStarTab_Text02
    {
        get { return Lan("UI_FiveStarTab_Text02"); }
    }
    public static string UI_FiveStarTab_Text03
    {
        get { return Lan("UI_FiveStarTab_Text03"); }
    }
    public static string UI_FiveStarTab_Text04
    {
        get { return Lan("UI_FiveStarTab_Text04"); }
    }
    public static string UI_Main_City_Event_Xiaohao
    {
        get { return Lan("UI_Main_City_Event_Xiaohao"); }
    }
    public static string UI_Main_City_Event_Reward
    {
        get { return Lan("UI_Main_City_Event_Reward"); }
    }
    public static string UI_Main_City_Event_Blessing_Title
    {
        get { return Lan("UI_Main_City_Event_Blessing_Title"); }
    }
    public static string UI_Main_City_Event_Input_Tip
    {
        get { return Lan("UI_Main_City_Event_Input_Tip"); }
    }
    public static string UI_Main_City_Event_Send_Blessing_Reward
    {
        get { return Lan("UI_Main_City_Event_Send_Blessing_Reward"); }
        
    }
    public static string UI_Main_City_Event_Accept_Blessing_Reward
    {
        get { return Lan("UI_Main_City_Event_Accept_Blessing_Reward"); }
    }
    public static string UI_Main_City_Event_Btn_Send_Blessing
    {
        get { return Lan("UI_Main_City_Event_Btn_Send_Blessing"); }
    }
    public static string UI_Main_City_Btn_Accept_Blessing
    {
        get { return Lan("UI_Main_City_Btn_Accept_Blessing"); }
    }
    public static string UI_Main_City_Event_Accept_Blessing_Reward1
    {
        get { return Lan("UI_Main_City_Event_Accept_Blessing_Reward1"); }
    }
    public static string UI_Main_City_Event_Accept_Blessing_Reward2{
    get { return Lan("UI_Main_City_Event_Accept_Blessing_Reward2"); }
}
    public static string UI_Main_City_Event_Accept_Blessing_Tip
    {
        get { return Lan("UI_Main_City_Event_Accept_Blessing_Tip"); }
    }
    public static string UI_Main_City_Event_Receive_Blessing_Count
    {
        get { return Lan("UI_Main_City_Event_Receive_Blessing_Count"); }
    }
    public static string UI_Main_City_Event_Is_Not_Open
    {
        get { return Lan("UI_Main_City_Event_Is_Not_Open"); }
    }
    public static string UI_Main_City_Event_Btn_View_Blessing
    {
        get { return Lan("UI_Main_City_Event_Btn_View_Blessing"); }
    }
    public static string UI_Main_City_Event_Money_Is_Not_Enough
    {
        get { return Lan("UI_Main_City_Event_Money_Is_Not_Enough"); }
    }
    public static string UI_Main_City_Event_Zhanli_Is_Not_Enough
    {
        get { return Lan("UI_Main_City_Event_Zhanli_Is_Not_Enough"); }
    }
    public static string UI_Main_City_Event_Btn_Refresh
    {
        get { return Lan("UI_Main_City_Event_Btn_Refresh"); }
    }
    public static string UI_Main_City_Event_Add_Friend
    {
        get { return Lan("UI_Main_City_Event_Add_Friend"); }
    }

    public static string UI_Main_City_Event_Free_Refresh_Count
    {
        get { return Lan("UI_Main_City_Event_Free_Refresh_Count"); }
    }
    public static string UI_Main_City_Event_Free_Refresh_Time
    {
        get { return Lan("UI_Main_City_Event_Free_Refresh_Time"); }
    }

    /// <summary>
    /// PRT_ keys go through the same Lan call as the UI_ keys. The prefix is only part of the key
    /// text.
    /// </summary>
    public static string PRT_DISANXI_PIECE
    {
        get { return Lan("PRT_DISANXI_PIECE"); }
    }

    public static string PRT_DISANXI_RESOURCE
    {
        get { return Lan("PRT_DISANXI_RESOURCE"); }
    }

    public static string UI_Rebel_Fate_11
    {
        get { return Lan("UI_Rebel_Fate_11"); }
    }

    /// <summary>
    /// UI_TopArena27 to 31 are declared here, and 32 to 34 further down after the Jigsaw keys.
    /// </summary>
    public static string UI_TopArena27
    {
        get { return Lan("UI_TopArena27"); }
    }
    public static string UI_TopArena28
    {
        get { return Lan("UI_TopArena28"); }
    }
    public static string UI_TopArena29
    {
        get { return Lan("UI_TopArena29"); }
    }
    public static string UI_TopArena30
    {
        get { return Lan("UI_TopArena30"); }
    }
    public static string UI_TopArena31
    {
        get { return Lan("UI_TopArena31"); }
    }
    public static string TroopPlan
    {
        get { return Lan("TroopPlan"); }
    }

    /// <summary>
    /// UI_Budui_Plan_Tip001 to 018 run in order here. Tip019 is declared later, after
    /// The_First_Time.
    /// </summary>
    public static string UI_Budui_Plan_Tip001
    {
        get { return Lan("UI_Budui_Plan_Tip001"); }
    }

    public static string UI_Budui_Plan_Tip002
    {
        get { return Lan("UI_Budui_Plan_Tip002"); }
    }

    public static string UI_Budui_Plan_Tip003
    {
        get { return Lan("UI_Budui_Plan_Tip003"); }
    }

    public static string UI_Budui_Plan_Tip004
    {
        get { return Lan("UI_Budui_Plan_Tip004"); }
    }

    public static string UI_Budui_Plan_Tip005
    {
        get { return Lan("UI_Budui_Plan_Tip005"); }
    }

    public static string UI_Budui_Plan_Tip006
    {
        get { return Lan("UI_Budui_Plan_Tip006"); }
    }

    public static string UI_Budui_Plan_Tip007
    {
        get { return Lan("UI_Budui_Plan_Tip007"); }
    }

    public static string UI_Budui_Plan_Tip008
    {
        get { return Lan("UI_Budui_Plan_Tip008"); }
    }
    public static string UI_Budui_Plan_Tip009
    {
        get { return Lan("UI_Budui_Plan_Tip009"); }
    }

    public static string UI_Budui_Plan_Tip010
    {
        get { return Lan("UI_Budui_Plan_Tip010"); }
    }

    public static string UI_Budui_Plan_Tip011
    {
        get { return Lan("UI_Budui_Plan_Tip011"); }
    }

    public static string UI_Budui_Plan_Tip012
    {
        get { return Lan("UI_Budui_Plan_Tip012"); }
    }

    public static string UI_Budui_Plan_Tip013
    {
        get { return Lan("UI_Budui_Plan_Tip013"); }
    }

    public static string UI_Budui_Plan_Tip014
    {
        get { return Lan("UI_Budui_Plan_Tip014"); }
    }

    public static string UI_Budui_Plan_Tip015
    {
        get { return Lan("UI_Budui_Plan_Tip015"); }
    }

    public static string UI_Budui_Plan_Tip016
    {
        get { return Lan("UI_Budui_Plan_Tip016"); }
    }

    public static string UI_Budui_Plan_Tip017
    {
        get { return Lan("UI_Budui_Plan_Tip017"); }
    }

    public static string UI_Budui_Plan_Tip018
    {
        get { return Lan("UI_Budui_Plan_Tip018"); }
    }

    public static string UI_Card_Disanxi_Shengxing
    {
        get { return Lan("UI_Card_Disanxi_Shengxing"); }
    }

    public static string FilterDiamondSubQualityDisanxi
    {
        get { return Lan("FilterDiamondSubQualityDisanxi"); }
    }
    public static string FilterDiamondSubQualityDuotian
    {
        get { return Lan("FilterDiamondSubQualityDuotian"); }
    }
    public static string FilterDiamondSubQualityJueXin
    {
        get { return Lan("FilterDiamondSubQualityJueXin"); }
    }

    public static string UI_Jigsaw_Text03
    {
        get { return Lan("UI_Jigsaw_Text03"); }
    }
    public static string UI_Jigsaw_Text04
    {
        get { return Lan("UI_Jigsaw_Text04"); }
    }

    public static string UI_Jigsaw_Text05
    {
        get { return Lan("UI_Jigsaw_Text05"); }
    }

    public static string UI_Jigsaw_Text06
    {
        get { return Lan("UI_Jigsaw_Text06"); }
    }
    public static string UI_Jigsaw_Text07
    {
        get { return Lan("UI_Jigsaw_Text07"); }
    }
    public static string UI_Jigsaw_Text08
    {
        get { return Lan("UI_Jigsaw_Text08"); }
    }

    public static string UI_TopArena32
    {
        get { return Lan("UI_TopArena32"); }
    }
    public static string UI_TopArena33
    {
        get { return Lan("UI_TopArena33"); }
    }
    public static string UI_TopArena34
    {
        get { return Lan("UI_TopArena34"); }
    }

    public static string UI_CardShop_LotteryOnceNotice
    {
        get { return Lan("UI_CardShop_LotteryOnceNotice"); }
    }
    public static string UI_CardShop_LotteryTenNotice
    {
        get { return Lan("UI_CardShop_LotteryTenNotice"); }
    }

    public static string UI_Rune_Level25
    {
        get { return Lan("UI_Rune_Level25"); }
    }

    public static string The_First_Time
    {
        get { return Lan("The_First_Time"); }
    }

    public static string UI_Budui_Plan_Tip019
    {
        get { return Lan("UI_Budui_Plan_Tip019"); }
    }

    public static string UI_CardShop_Notice16
    {
        get { return Lan("UI_CardShop_Notice16"); }
    }

    public static string UI_CardShop_Buy
    {
        get { return Lan("UI_CardShop_Buy"); }
    }

    public static string Lucky_Bag_Reward_Title
    {
        get { return Lan("Lucky_Bag_Reward_Title"); }
    }

    public static string Lucky_Bag_Reward_Des
    {
        get { return Lan("Lucky_Bag_Reward_Des"); }
    }

    public static string UI_CardShop_LotteryTitle10
    {
        get { return Lan("UI_CardShop_LotteryTitle10"); }
    }

    public static string UI_Lucky_Bag_Not_Enough
    {
        get { return Lan("UI_Lucky_Bag_Not_Enough"); }
    }

    public static string UI_Lucky_Bag_Can_Not_Click_Fast
    {
        get { return Lan("UI_Lucky_Bag_Can_Not_Click_Fast"); }
    }

    public static string Store_InheritDesc
    {
        get { return Lan("Store_InheritDesc"); }
    }

    public static string UI_Inherit_Notice16
    {
        get { return Lan("UI_Inherit_Notice16"); }
    }

    public static string AgreementKoreanText08
    {
        get { return Lan("AgreementKoreanText08"); }
    }

    public static string AgreementKoreanText09
    {
        get { return Lan("AgreementKoreanText09"); }
    }

    public static string RaidCountReset
    {
        get { return Lan("RaidCountReset"); }
    }

    /// <summary>
    /// static public means the same as public static, because modifier order has no effect in C#.
    /// </summary>
    static public string UI_CupCountry_Notice125
    {
        get { return Lan("UI_CupCountry_Notice125"); }
    }

    static public string UI_CupCountry_Notice126
    {
        get { return Lan("UI_CupCountry_Notice126"); }
    }

    static public string UI_CupCountry_Notice127
    {
        get { return Lan("UI_CupCountry_Notice127"); }
    }

    static public string UI_CupCountry_Notice128
    {
        get { return Lan("UI_CupCountry_Notice128"); }
    }

    static public string UI_CupCountry_Notice129
    {
        get { return Lan("UI_CupCountry_Notice129"); }
    }

    static public string UI_CupCountry_Notice130
    {
        get { return Lan("UI_CupCountry_Notice130"); }
    }

    static public string UI_CupCountry_Notice131
    {
        get { return Lan("UI_CupCountry_Notice131"); }
    }

    static public string UI_CupCountry_Notice132
    {
        get { return Lan("UI_CupCountry_Notice132"); }
    }

    static public string UI_CupCountry_Notice133
    {
        get { return Lan("UI_CupCountry_Notice133"); }
    }

    static public string UI_CupCountry_Notice134
    {
        get { return Lan("UI_CupCountry_Notice134"); }
    }

    static public string UI_CupCountry_Notice135
    {
        get { return Lan("UI_CupCountry_Notice135"); }
    }

    static public string UI_CupCountry_Notice136
    {
        get { return Lan("UI_CupCountry_Notice136"); }
    }

    static public string UI_CupCountry_Notice137
    {
        get { return Lan("UI_CupCountry_Notice137"); }
    }

    static public string UI_GeneralTeam_Tip34
    {
        get { return Lan("UI_GeneralTeam_Tip34"); }
    }


    /// <summary>
    /// Fills m_allStrings synchronously from the copy of the string table bundled under Resources.
    /// It returns at once, doing nothing, when UabManager.UabMode is LocalFile. Unlike Initialise,
    /// it neither sets Initialized nor calls UTF8String.Initialise, so it only replaces the table
    /// contents.
    /// </summary>
    public static void InitialiseLocalText()
    {
        if (UabManager.UabMode == UabModeType.LocalFile)
            return;
        // Resources.Load takes a path relative to a Resources folder, without file extension. A
        // missing asset yields null, which is handled next.
        TextAsset textAsset = (TextAsset)Resources.Load("UTF8String/LocalUTF8Strings");
        if (textAsset == null)
        {
            Debug.LogError("Load InitialiseLocalText Error");
            return;
        }
        // content starts as the text Unity decoded from the asset. Every step below works on this
        // string, not on raw bytes.
        string content = textAsset.text;

        // The marker key is searched for only in the first tenth of the text, so a 2,000-character
        // text is checked in characters 0 to 199. Finding it means the text is used as it is, and
        // not finding it sends every character through the XOR step below. Empty text gives a
        // zero-length prefix, so isObscured is true and the loop runs over nothing.
        bool isObscured = content.Substring(0, content.Length / 10).IndexOf("ActivityGoldCardPercentDescFormat") == -1;
        if (isObscured)
        {
            char[] chars = textAsset.text.ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                // Each char except 0x0000 and 0x00FF has its low eight bits flipped: 0x0041
                // becomes 0x00BE, and 0x4E2D becomes 0x4ED2. Skipping those two values keeps them
                // from swapping into each other. No other char maps onto them, so running the step
                // twice gives back the starting text.
                if (chars[i] == 0xFF || chars[i] == 0x00) continue;
                chars[i] ^= (char)0xFF;
            }
            content = new string(chars);
        }
        // The chars are turned back into UTF-8 bytes only so a StreamReader can split them into
        // lines. ReadLine ends a line at LF, CR or CRLF, so any of those line endings in the asset
        // works.
        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader reader = null;
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            List<string> line_content_list = new List<string>();
            string line;
            // All lines are gathered first so the row loop can start at a fixed index.
            while ((line = reader.ReadLine()) != null)
            {
                line_content_list.Add(line);
            }
            // The reader is done once every line is collected. The parse below works on
            // line_content_list alone.
            reader.Close();
            reader.Dispose();

            // The table is emptied only after every line has been read. An exception while reading
            // leaves the previous contents in place, while one inside the row loop leaves only the
            // rows added before it.
            m_allStrings.Clear();

            // The first three lines (indices 0 to 2) are skipped, so data starts at the fourth
            // line. Field 1 is the key and field 2 the text, and a row is stored only when both
            // are non-empty. The key is trimmed before lookup and storage, while the text is kept
            // exactly as written. When a key repeats, the first row wins and each later one is
            // only logged.
            for (int i = 3; i < line_content_list.Count; i++)
            {
                string[] fields = CSVReader.SplitCsvLine(line_content_list[i]);
                if (fields[1].Length > 0 && fields[2].Length > 0)
                {
                    if (m_allStrings.ContainsKey(fields[1].Trim()))
                    {
                        Debug.LogError("Utf8 strings duplicated key:" + fields[1]);
                    }
                    else
                    {
                        m_allStrings[fields[1].Trim()] = fields[2];
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            // Any exception from reading or from the row loop lands here. The rows after the one
            // that threw are not processed.
            Debug.LogError(string.Format("{0} load Local failed", ASSET_PATH_NAME));
            Debug.LogError(e.Message);
            reader.Close();
            reader.Dispose();
        }
    }

    /// <summary>
    /// Coroutine that must be iterated, for example by a Unity coroutine runner. It yields once per
    /// frame while the external asset loads. An _asset still held from an earlier call is reused
    /// instead of starting a new load.
    /// </summary>
    public static IEnumerator Initialise()
    {
        if (_asset == null)
            _asset = Singleton<AssetLoader>.Instance().TryLoadExternalAsset(ASSET_PATH_NAME);

        // A null from TryLoadExternalAsset ends the coroutine after logging. m_allStrings,
        // Initialized and UTF8String are left as they were.
        if (_asset == null)
        {
            Debug.LogError(string.Format("fail to load ExteranlAsset {0}", ASSET_PATH_NAME));
            yield break;
        }

        // yield return null resumes on the next frame. The loop has no timeout, so the coroutine
        // waits for as long as IsLoaded stays false.
        while (!_asset.IsLoaded)
        {
            yield return null;
        }

        // The as cast gives null, rather than throwing, when the loaded asset is not a TextAsset.
        TextAsset textAsset = _asset.Asset as TextAsset;
        if (textAsset == null)
        {
            // This exit comes before the parse, so the previous table stays in place.
            Debug.LogError(string.Format("textAsset is null while initialising {0}", ASSET_PATH_NAME));
            yield break;
        }

        string content = textAsset.text;

        // Same marker test and XOR step as in InitialiseLocalText. A change to the table's
        // encoding or layout has to be made in both methods to keep the two loaders in step.
        bool isObscured = content.Substring(0, content.Length / 10).IndexOf("ActivityGoldCardPercentDescFormat") == -1;
        if (isObscured)
        {
            char[] chars = textAsset.text.ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                if (chars[i] == 0xFF || chars[i] == 0x00) continue;
                chars[i] ^= (char)0xFF;
            }
            content = new string(chars);
        }

        byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(content);
        MemoryStream stream = new MemoryStream(byteArray);

        StreamReader reader = null;
        try
        {
            reader = new StreamReader(stream, Encoding.UTF8);
            List<string> line_content_list = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line_content_list.Add(line);
            }
            reader.Close();
            reader.Dispose();

            m_allStrings.Clear();

            // Same row rules as the bundled loader: three lines skipped, trimmed key in field 1,
            // untrimmed text in field 2, first occurrence of a key kept.
            for (int i = 3; i < line_content_list.Count; i++)
            {
                string[] fields = CSVReader.SplitCsvLine(line_content_list[i]);
                if (fields[1].Length > 0 && fields[2].Length > 0)
                {
                    if (m_allStrings.ContainsKey(fields[1].Trim()))
                    {
                        Debug.LogError("Utf8 strings duplicated key:" + fields[1]);
                    }
                    else
                    {
                        m_allStrings[fields[1].Trim()] = fields[2];
                    }
                }
            }
            // Initialized is set and UTF8String.Initialise called only after the whole row loop
            // has run without an exception. UTF8String is therefore set up after the table is
            // filled, and on failure neither step happens.
            Initialized = true;

            UTF8String.Initialise();
        }
        catch (System.Exception e)
        {
            Debug.LogError(string.Format("{0} load failed", ASSET_PATH_NAME));
            Debug.LogError(e.Message);
            reader.Close();
            reader.Dispose();
        }
        finally
        {
            // This finally covers only the parse block. It releases the asset after success or
            // failure there, and clearing _asset makes the next call start a fresh load. The yield
            // break exits above come before this try, so they leave _asset as it was.
            _asset.Unload();
            _asset = null;
        }
    }

    /// <summary>
    /// Turns the two-character sequences backslash-n, backslash-r, backslash-t and backslash-v into
    /// newline, carriage return, tab and vertical tab. For example, the four chars a, backslash, n,
    /// b become the three chars a, newline, b. Other backslash pairs, such as backslash-backslash,
    /// stay as written.
    /// </summary>
    public static string TransferEscapeCharater(string content)
    {
        // A string with no backslash is returned untouched, which skips the four Replace passes.
        int backSlashPos = content.IndexOf('\\');

        if (backSlashPos >= 0)
        {
            // Each Replace runs over the whole string in turn. In backslash, backslash, n, the
            // last two chars match, giving a backslash followed by a newline.
            content = content.Replace("\\n", "\n");
            content = content.Replace("\\r", "\r");
            content = content.Replace("\\t", "\t");
            content = content.Replace("\\v", "\v");
        }

        return content;
    }
}
