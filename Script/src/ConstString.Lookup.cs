/*
 * Resolves display texts of the current language by key. Lan looks the key up in the shared static
 * dictionary m_allStrings and converts escape sequences in the text it finds. When the text is
 * absent, Lan logs a warning and returns the key itself. Each named property passes a fixed key to
 * Lan on every read, so nothing is cached. A refill of m_allStrings therefore shows on the next
 * read, and reads made before the table is filled give the key names.
 */
using System.Collections.Generic;

public static partial class ConstString
{
    /// <summary>
    /// The current language's texts by key, filled by Initialise or InitialiseLocalText.
    /// </summary>
    public static Dictionary<string, string> m_allStrings = new Dictionary<string, string>();

    /// <summary>
    /// True once Initialise has filled m_allStrings from the downloaded table.
    /// </summary>
    public static bool Initialized = false;

    /// <summary>
    /// A compile-time constant: C# copies its value into every assembly that reads it, so a change
    /// takes effect only where callers are rebuilt.
    /// </summary>
    public const string ASSET_PATH_NAME = "UTF8String/UTF8Strings";

    private static AssetResource _asset = null;

    /// <summary>
    /// Holds the same text as Common_Bg_Path.ATLAS_PATH, but the two are separate constants, so
    /// editing one leaves the other as it was.
    /// </summary>
    public const string UI_BG_Path = "Common/Bg/";
    /// <summary>
    /// Like UI_BG_Path, a const folded into callers at compile time; the trailing slash lets a
    /// caller append a name directly, e.g. UI_Icon_Path + "x" gives "Common/Icon/x".
    /// </summary>
    public const string UI_Icon_Path = "Common/Icon/";

    /// <summary>
    /// The text of strKey in the current language, with its escape sequences turned into control
    /// characters. A key the table lacks gives the key itself, so the screen shows what is missing.
    /// </summary>
    public static string Lan(string strKey)
    {
        // TryGetValue sets this to null on a miss, so it is only read on the hit path.
        string strText;
        // The null test must come first: Dictionary.TryGetValue throws ArgumentNullException for a
        // null key, while the || short-circuit sends null to the miss branch instead. Lan does not
        // consult Initialized, so a read before the table is filled simply misses.
        if (strKey == null || !m_allStrings.TryGetValue(strKey, out strText))
        {
            // Logged on every miss, not once per key, so a missing key read each frame writes a
            // warning each frame; for a null key the message ends after the colon, because string
            // concatenation treats null as empty.
            UnityEngine.Debug.LogWarning("ConstString.Lan missing key: " + strKey);
            // The key is returned as given and skips escape conversion. For example, Lan("ATK")
            // with no ATK entry returns "ATK", and Lan(null) returns null, so a caller passing
            // null gets null back.
            return strKey;
        }
        // Conversion runs on each call and its result is not stored back, so m_allStrings keeps
        // the raw table text and every read pays for the conversion again.
        return TransferEscapeCharater(strText);
    }

    /// <summary>
    /// Each property below passes a fixed key to Lan on every get. A read therefore costs one
    /// dictionary lookup plus escape conversion, and a missing entry shows the key text, here
    /// "ATK", on screen.
    /// </summary>
    public static string ATK { get { return Lan("ATK"); } }
    /// <summary>
    /// ATKName1 to ATKName5 are five separate keys; each needs its own table entry, and one missing
    /// entry shows only that key name while the others still resolve.
    /// </summary>
    public static string ATKName1 { get { return Lan("ATKName1"); } }
    public static string ATKName2 { get { return Lan("ATKName2"); } }
    public static string ATKName3 { get { return Lan("ATKName3"); } }
    public static string ATKName4 { get { return Lan("ATKName4"); } }
    public static string ATKName5 { get { return Lan("ATKName5"); } }
    /// <summary>
    /// Keys are compared with the dictionary's default ordinal comparer, so case and spelling must
    /// match the table exactly; changing any letter of a key string makes the lookup miss and the
    /// getter return that string.
    /// </summary>
    public static string ActivityGoldCardPercentDescFormat { get { return Lan("ActivityGoldCardPercentDescFormat"); } }
    public static string ActivitySFSTianjiangAddFormat2 { get { return Lan("ActivitySFSTianjiangAddFormat2"); } }
    public static string ActivitySFSZhanliAddFormat1 { get { return Lan("ActivitySFSZhanliAddFormat1"); } }
    public static string ActivitySFSZhanliAddFormat3 { get { return Lan("ActivitySFSZhanliAddFormat3"); } }
    public static string Additional { get { return Lan("Additional"); } }
    public static string AdvancedErrorDescLevel2 { get { return Lan("AdvancedErrorDescLevel2"); } }
    public static string AdvancedErrorDescLevel3 { get { return Lan("AdvancedErrorDescLevel3"); } }
    public static string AdvancedLevelGhost { get { return Lan("AdvancedLevelGhost"); } }
    public static string AdvancedLevelGod { get { return Lan("AdvancedLevelGod"); } }
    public static string AdvancedLevelReal { get { return Lan("AdvancedLevelReal"); } }
    public static string AdvancedOfferingEnough { get { return Lan("AdvancedOfferingEnough"); } }
    public static string AgreementKoreanText03 { get { return Lan("AgreementKoreanText03"); } }
    public static string AgreementKoreanText04 { get { return Lan("AgreementKoreanText04"); } }
    /// <summary>
    /// The properties are listed in ordinal order of their keys, with capitals before lower case
    /// and digits compared as characters, which is how ATK precedes ATKName1 and
    /// ActivityGoldCardPercentDescFormat.
    /// </summary>
    public static string All { get { return Lan("All"); } }
    public static string AlreadyRewarded { get { return Lan("AlreadyRewarded"); } }
    public static string ArenaInBattle { get { return Lan("ArenaInBattle"); } }
    public static string ArenaInBattleOverTime { get { return Lan("ArenaInBattleOverTime"); } }
    public static string AskConfirm { get { return Lan("AskConfirm"); } }
    public static string AssetAddTitle1 { get { return Lan("AssetAddTitle1"); } }
    public static string AssetAddTitle4 { get { return Lan("AssetAddTitle4"); } }
    public static string AssetAddTitle7 { get { return Lan("AssetAddTitle7"); } }
    /// <summary>
    /// The BattleDefeat keys differ only in their middle word, so a key string that lands on a
    /// neighbouring entry returns that entry's text rather than the key name.
    /// </summary>
    public static string BattleDefeatCardDescFormat { get { return Lan("BattleDefeatCardDescFormat"); } }
    public static string BattleDefeatCardSoulDescFormat { get { return Lan("BattleDefeatCardSoulDescFormat"); } }
    public static string BattleDefeatRetinueDescFormat { get { return Lan("BattleDefeatRetinueDescFormat"); } }
    public static string BattleDefeatStrategyDescString { get { return Lan("BattleDefeatStrategyDescString"); } }
    public static string BattleDefeatTechPowerDescFormat { get { return Lan("BattleDefeatTechPowerDescFormat"); } }
    public static string BattleDefeatWarriorDescFormat { get { return Lan("BattleDefeatWarriorDescFormat"); } }
    public static string BattleExecption { get { return Lan("BattleExecption"); } }
    /// <summary>
    /// Bingli's text is looked up independently of BuduiUI_BingliColon below; the two keys can hold
    /// different wording and each must exist on its own.
    /// </summary>
    public static string Bingli { get { return Lan("Bingli"); } }
    public static string BoughtAlready { get { return Lan("BoughtAlready"); } }
    public static string BroadcastFormatterChallenge { get { return Lan("BroadcastFormatterChallenge"); } }
    public static string BroadcastFormatterError { get { return Lan("BroadcastFormatterError"); } }
    public static string BroadcastFormatterLevel { get { return Lan("BroadcastFormatterLevel"); } }
    public static string BroadcastFormatterResProduct_LevelUp { get { return Lan("BroadcastFormatterResProduct_LevelUp"); } }
    public static string BroadcastFormatterResProduct_Open { get { return Lan("BroadcastFormatterResProduct_Open"); } }
    public static string BroadcastFormatterResProduct_Plunder_Win { get { return Lan("BroadcastFormatterResProduct_Plunder_Win"); } }
    public static string BroadcastFormatterZhanLi { get { return Lan("BroadcastFormatterZhanLi"); } }
    public static string BuduiUI_BingliColon { get { return Lan("BuduiUI_BingliColon"); } }
    public static string BuduiUI_Detail { get { return Lan("BuduiUI_Detail"); } }
    public static string BuduiUI_LevelColon { get { return Lan("BuduiUI_LevelColon"); } }
    public static string BuduiUI_Retinue { get { return Lan("BuduiUI_Retinue"); } }
    public static string BuduiUI_WarriorSkill { get { return Lan("BuduiUI_WarriorSkill"); } }
    public static string BuduiUI_WarriorStory { get { return Lan("BuduiUI_WarriorStory"); } }
    public static string BuduiUI_WarriorType { get { return Lan("BuduiUI_WarriorType"); } }
    public static string BuduiUI_WuliColon { get { return Lan("BuduiUI_WuliColon"); } }
    public static string BuduiUI_ZhiliColon { get { return Lan("BuduiUI_ZhiliColon"); } }
    public static string BuySuccess { get { return Lan("BuySuccess"); } }
    public static string CanCost { get { return Lan("CanCost"); } }
    public static string CardBrowse_Gong { get { return Lan("CardBrowse_Gong"); } }
    public static string CardBrowse_Other { get { return Lan("CardBrowse_Other"); } }
    public static string CardBrowse_Qi { get { return Lan("CardBrowse_Qi"); } }
    public static string CardBrowse_Qiang { get { return Lan("CardBrowse_Qiang"); } }
    /// <summary>
    /// The CardBrowse quality names, the CardQuality, FilterQuality and Quality...Colour keys each
    /// use distinct keys, so one quality needs four table entries to be covered in all four groups.
    /// </summary>
    public static string CardBrowse_QualityBlack { get { return Lan("CardBrowse_QualityBlack"); } }
    public static string CardBrowse_QualityGold { get { return Lan("CardBrowse_QualityGold"); } }
    public static string CardBrowse_QualitySilver { get { return Lan("CardBrowse_QualitySilver"); } }
    public static string CardBrowse_QualityWhite { get { return Lan("CardBrowse_QualityWhite"); } }
    public static string CardBrowse_Wei { get { return Lan("CardBrowse_Wei"); } }
    public static string CardBrowse_Wu { get { return Lan("CardBrowse_Wu"); } }
    public static string CardCollect { get { return Lan("CardCollect"); } }
    public static string CardCollectPercent { get { return Lan("CardCollectPercent"); } }
    public static string CardCopiesFull { get { return Lan("CardCopiesFull"); } }
    public static string CardLotteryGodValue { get { return Lan("CardLotteryGodValue"); } }
    public static string CardNameDot { get { return Lan("CardNameDot"); } }
    public static string CardQualityBlack { get { return Lan("CardQualityBlack"); } }
    public static string CardQualityGold { get { return Lan("CardQualityGold"); } }
    public static string CardQualitySilver { get { return Lan("CardQualitySilver"); } }
    public static string CardQualityWhite { get { return Lan("CardQualityWhite"); } }
    public static string CardSoul { get { return Lan("CardSoul"); } }
    public static string CardSoulAndPay { get { return Lan("CardSoulAndPay"); } }
    public static string CardSoulNotEnough { get { return Lan("CardSoulNotEnough"); } }
    public static string CardSoulOrPay { get { return Lan("CardSoulOrPay"); } }
    public static string ChallengeCountOut { get { return Lan("ChallengeCountOut"); } }
    public static string ChallengeLeftTimes { get { return Lan("ChallengeLeftTimes"); } }
    /// <summary>
    /// Colon is fetched from the table like any other text, so when it is absent a caller joining
    /// texts gets the word itself, e.g. "Power" + "Colon".
    /// </summary>
    public static string Colon { get { return Lan("Colon"); } }
    public static string CongratulationsToGet { get { return Lan("CongratulationsToGet"); } }
    /// <summary>
    /// CountryName1 to CountryName4 and the CountryName Qun, Shu, Wei and Wu keys are two separate
    /// sets; nothing here maps a number to one of the named keys, so each key resolves only to its
    /// own entry.
    /// </summary>
    public static string CountryName1 { get { return Lan("CountryName1"); } }
    public static string CountryName2 { get { return Lan("CountryName2"); } }
    public static string CountryName3 { get { return Lan("CountryName3"); } }
    public static string CountryName4 { get { return Lan("CountryName4"); } }
    public static string CountryNameQun { get { return Lan("CountryNameQun"); } }
    public static string CountryNameShu { get { return Lan("CountryNameShu"); } }
    public static string CountryNameWei { get { return Lan("CountryNameWei"); } }
    public static string CountryNameWu { get { return Lan("CountryNameWu"); } }
    public static string DamageTypeBow { get { return Lan("DamageTypeBow"); } }
    public static string DamageTypeCavalry { get { return Lan("DamageTypeCavalry"); } }
    public static string DamageTypeSpear { get { return Lan("DamageTypeSpear"); } }
    public static string DecomposeDescFormat { get { return Lan("DecomposeDescFormat"); } }
    public static string DecompositionOfTheCardIs { get { return Lan("DecompositionOfTheCardIs"); } }
    public static string FightingCapacity { get { return Lan("FightingCapacity"); } }
    public static string FilterQualityBlack { get { return Lan("FilterQualityBlack"); } }
    public static string FilterQualityGold { get { return Lan("FilterQualityGold"); } }
    public static string FilterQualitySliver { get { return Lan("FilterQualitySliver"); } }
    public static string FilterQualityWhite { get { return Lan("FilterQualityWhite"); } }
    public static string Force { get { return Lan("Force"); } }
    public static string ForceWithColon { get { return Lan("ForceWithColon"); } }
    public static string FreeTimesOut { get { return Lan("FreeTimesOut"); } }
    public static string FriendAdd { get { return Lan("FriendAdd"); } }
    public static string FriendAddSuccess { get { return Lan("FriendAddSuccess"); } }
    public static string FriendAddValue { get { return Lan("FriendAddValue"); } }
    public static string FriendCount { get { return Lan("FriendCount"); } }
    public static string FriendDelete { get { return Lan("FriendDelete"); } }
    public static string FriendGiftSendFail { get { return Lan("FriendGiftSendFail"); } }
    public static string FriendGiftSendSuccess { get { return Lan("FriendGiftSendSuccess"); } }
    public static string FriendReciveGift { get { return Lan("FriendReciveGift"); } }
    public static string FriendSkill { get { return Lan("FriendSkill"); } }
    /// <summary>
    /// Get, the GetBtnLblDesc keys and GetWithSpan are distinct keys; Get resolves only its own
    /// entry and is not a prefix match for the others.
    /// </summary>
    public static string Get { get { return Lan("Get"); } }
    public static string GetBtnLblDescCardSoul { get { return Lan("GetBtnLblDescCardSoul"); } }
    public static string GetBtnLblDescFreeCard { get { return Lan("GetBtnLblDescFreeCard"); } }
    public static string GetBtnLblDescRetinue { get { return Lan("GetBtnLblDescRetinue"); } }
    public static string GetBtnLblDescStrategy1 { get { return Lan("GetBtnLblDescStrategy1"); } }
    public static string GetBtnLblDescStrategy2 { get { return Lan("GetBtnLblDescStrategy2"); } }
    public static string GetBtnLblDescTechPower { get { return Lan("GetBtnLblDescTechPower"); } }
    public static string GetBtnLblDescWarrior { get { return Lan("GetBtnLblDescWarrior"); } }
    public static string GetItemDescChallenge { get { return Lan("GetItemDescChallenge"); } }
    public static string GetItemDescDecompose { get { return Lan("GetItemDescDecompose"); } }
    public static string GetItemDescHero { get { return Lan("GetItemDescHero"); } }
    public static string GetItemDescLevelByCardSoul { get { return Lan("GetItemDescLevelByCardSoul"); } }
    public static string GetItemDescLevelByWarrior { get { return Lan("GetItemDescLevelByWarrior"); } }
    public static string GetItemDescLottery { get { return Lan("GetItemDescLottery"); } }
    public static string GetItemDescMall { get { return Lan("GetItemDescMall"); } }
    public static string GetItemDescResProduce { get { return Lan("GetItemDescResProduce"); } }
    public static string GetWithSpan { get { return Lan("GetWithSpan"); } }
    public static string InitialMorale { get { return Lan("InitialMorale"); } }
    /// <summary>
    /// As with every property, a read made before m_allStrings is filled returns the key name
    /// itself, e.g. "InitializationDescUpdatingUab", and logs a warning.
    /// </summary>
    public static string InitializationDescUpdateUabFailed { get { return Lan("InitializationDescUpdateUabFailed"); } }
    public static string InitializationDescUpdateUabListFailed { get { return Lan("InitializationDescUpdateUabListFailed"); } }
    public static string InitializationDescUpdatingUab { get { return Lan("InitializationDescUpdatingUab"); } }
    public static string InitializationDescUpdatingUabList { get { return Lan("InitializationDescUpdatingUabList"); } }
    public static string Intelligence { get { return Lan("Intelligence"); } }
    public static string IntelligenceWithColon { get { return Lan("IntelligenceWithColon"); } }
    public static string KillAndWound { get { return Lan("KillAndWound"); } }
    public static string LevelGhost { get { return Lan("LevelGhost"); } }
    public static string LevelGod { get { return Lan("LevelGod"); } }
    public static string LevelHero { get { return Lan("LevelHero"); } }
    public static string LevelNormal { get { return Lan("LevelNormal"); } }
    public static string LevelReal { get { return Lan("LevelReal"); } }
    public static string MailText2 { get { return Lan("MailText2"); } }
    public static string Master { get { return Lan("Master"); } }
    public static string MilitaryName1 { get { return Lan("MilitaryName1"); } }
    public static string MilitaryName2 { get { return Lan("MilitaryName2"); } }
    public static string MilitaryName3 { get { return Lan("MilitaryName3"); } }
    public static string MilitaryOrdersNotEnough { get { return Lan("MilitaryOrdersNotEnough"); } }
    public static string MilitaryProperty { get { return Lan("MilitaryProperty"); } }
    public static string MilitaryTypeBow { get { return Lan("MilitaryTypeBow"); } }
    public static string MilitaryTypeCavalry { get { return Lan("MilitaryTypeCavalry"); } }
    public static string MilitaryTypeSpear { get { return Lan("MilitaryTypeSpear"); } }
    public static string Money { get { return Lan("Money"); } }
    public static string MoneyNotEnough { get { return Lan("MoneyNotEnough"); } }
    public static string Morale { get { return Lan("Morale"); } }
    public static string NeedToCost { get { return Lan("NeedToCost"); } }
    public static string NeedToPay { get { return Lan("NeedToPay"); } }
    public static string NeedToUpGrade { get { return Lan("NeedToUpGrade"); } }
    /// <summary>
    /// The key string and the property name are the same text; renaming the property is harmless
    /// only if the string passed to Lan keeps the table's spelling exactly.
    /// </summary>
    public static string NetMantainance { get { return Lan("NetMantainance"); } }
    /// <summary>
    /// OUT_MONEY is all capitals; under the ordinal comparer an entry named out_money or Out_Money
    /// would not match it.
    /// </summary>
    public static string OUT_MONEY { get { return Lan("OUT_MONEY"); } }
    public static string OpenOperation { get { return Lan("OpenOperation"); } }
    public static string OpenTheResourceProduceWithMoney { get { return Lan("OpenTheResourceProduceWithMoney"); } }
    public static string OpenTheResourceProduceWithSoul { get { return Lan("OpenTheResourceProduceWithSoul"); } }
    public static string Piece { get { return Lan("Piece"); } }
    public static string PlayerNameExsit { get { return Lan("PlayerNameExsit"); } }
    public static string PleaseSelectCardFirst { get { return Lan("PleaseSelectCardFirst"); } }
    public static string Power { get { return Lan("Power"); } }
    public static string PowerWithColon { get { return Lan("PowerWithColon"); } }
    public static string ProductsUpTo { get { return Lan("ProductsUpTo"); } }
    public static string ProtectedCanNotRevenge { get { return Lan("ProtectedCanNotRevenge"); } }
    public static string QualityBlackColour { get { return Lan("QualityBlackColour"); } }
    public static string QualityGoldColour { get { return Lan("QualityGoldColour"); } }
    public static string QualitySliverColour { get { return Lan("QualitySliverColour"); } }
    public static string QualityWhiteColour { get { return Lan("QualityWhiteColour"); } }
    public static string Qualtiy { get { return Lan("Qualtiy"); } }
    public static string ResourceProduce { get { return Lan("ResourceProduce"); } }
    public static string Retinue { get { return Lan("Retinue"); } }
    public static string Reward { get { return Lan("Reward"); } }
    public static string SelectSortMethod { get { return Lan("SelectSortMethod"); } }
    /// <summary>
    /// Shu resolves its own key, separate from CountryNameShu, so the two texts can differ.
    /// </summary>
    public static string Shu { get { return Lan("Shu"); } }
    /// <summary>
    /// SkillRangeDesc0 to SkillRangeDesc37 are 38 properties, listed in ordinal string order (0, 1,
    /// 10 to 19, 2, 20 and so on), not numeric order. Each getter only calls Lan with its own name,
    /// so a caller holding a number n gets the same text from Lan("SkillRangeDesc" + n). For n =
    /// 12, that is exactly SkillRangeDesc12.
    /// </summary>
    public static string SkillRangeDesc0 { get { return Lan("SkillRangeDesc0"); } }
    public static string SkillRangeDesc1 { get { return Lan("SkillRangeDesc1"); } }
    public static string SkillRangeDesc10 { get { return Lan("SkillRangeDesc10"); } }
    public static string SkillRangeDesc11 { get { return Lan("SkillRangeDesc11"); } }
    public static string SkillRangeDesc12 { get { return Lan("SkillRangeDesc12"); } }
    public static string SkillRangeDesc13 { get { return Lan("SkillRangeDesc13"); } }
    public static string SkillRangeDesc14 { get { return Lan("SkillRangeDesc14"); } }
    public static string SkillRangeDesc15 { get { return Lan("SkillRangeDesc15"); } }
    public static string SkillRangeDesc16 { get { return Lan("SkillRangeDesc16"); } }
    public static string SkillRangeDesc17 { get { return Lan("SkillRangeDesc17"); } }
    public static string SkillRangeDesc18 { get { return Lan("SkillRangeDesc18"); } }
    public static string SkillRangeDesc19 { get { return Lan("SkillRangeDesc19"); } }
    public static string SkillRangeDesc2 { get { return Lan("SkillRangeDesc2"); } }
    public static string SkillRangeDesc20 { get { return Lan("SkillRangeDesc20"); } }
    public static string SkillRangeDesc21 { get { return Lan("SkillRangeDesc21"); } }
    public static string SkillRangeDesc22 { get { return Lan("SkillRangeDesc22"); } }
    public static string SkillRangeDesc23 { get { return Lan("SkillRangeDesc23"); } }
    public static string SkillRangeDesc24 { get { return Lan("SkillRangeDesc24"); } }
    public static string SkillRangeDesc25 { get { return Lan("SkillRangeDesc25"); } }
    public static string SkillRangeDesc26 { get { return Lan("SkillRangeDesc26"); } }
    public static string SkillRangeDesc27 { get { return Lan("SkillRangeDesc27"); } }
    public static string SkillRangeDesc28 { get { return Lan("SkillRangeDesc28"); } }
    public static string SkillRangeDesc29 { get { return Lan("SkillRangeDesc29"); } }
    public static string SkillRangeDesc3 { get { return Lan("SkillRangeDesc3"); } }
    /// <summary>
    /// SkillRangeDesc30 to SkillRangeDesc37 end the series; a number above 37 has no property here,
    /// and Lan with such a key returns the key text and logs a warning unless the table has that
    /// entry.
    /// </summary>
    public static string SkillRangeDesc30 { get { return Lan("SkillRangeDesc30"); } }
    public static string SkillRangeDesc31 { get { return Lan("SkillRangeDesc31"); } }
    public static string SkillRangeDesc32 { get { return Lan("SkillRangeDesc32"); } }
    public static string SkillRangeDesc33 { get { return Lan("SkillRangeDesc33"); } }
    public static string SkillRangeDesc34 { get { return Lan("SkillRangeDesc34"); } }
    public static string SkillRangeDesc35 { get { return Lan("SkillRangeDesc35"); } }
    public static string SkillRangeDesc36 { get { return Lan("SkillRangeDesc36"); } }
    public static string SkillRangeDesc37 { get { return Lan("SkillRangeDesc37"); } }
    public static string SkillRangeDesc4 { get { return Lan("SkillRangeDesc4"); } }
    public static string SkillRangeDesc5 { get { return Lan("SkillRangeDesc5"); } }
    public static string SkillRangeDesc6 { get { return Lan("SkillRangeDesc6"); } }
    public static string SkillRangeDesc7 { get { return Lan("SkillRangeDesc7"); } }
    public static string SkillRangeDesc8 { get { return Lan("SkillRangeDesc8"); } }
    public static string SkillRangeDesc9 { get { return Lan("SkillRangeDesc9"); } }
    public static string SoldierLevelIsTop { get { return Lan("SoldierLevelIsTop"); } }
    public static string SpecialATK { get { return Lan("SpecialATK"); } }
    public static string Stone_Light { get { return Lan("Stone_Light"); } }
    /// <summary>
    /// Underscores are part of the key, as in Stone_Light, so the table entry must carry them too.
    /// </summary>
    public static string Stone_TotalAbilityDesc { get { return Lan("Stone_TotalAbilityDesc"); } }
    public static string Store_CardSoulDesc { get { return Lan("Store_CardSoulDesc"); } }
    public static string Store_DiamondDesc { get { return Lan("Store_DiamondDesc"); } }
    public static string Store_ExchangeCode { get { return Lan("Store_ExchangeCode"); } }
    public static string Store_TechPowerDesc { get { return Lan("Store_TechPowerDesc"); } }
    public static string Strength { get { return Lan("Strength"); } }
    public static string StrengthWithColon { get { return Lan("StrengthWithColon"); } }
    public static string Title_MaxZhanli { get { return Lan("Title_MaxZhanli"); } }
    /// <summary>
    /// Every get returns a fresh lookup result; storing the returned string in a field freezes that
    /// language's text, while reading the property again picks up a refilled table.
    /// </summary>
    public static string UI_Arena_Adv_BattalLevel_Title { get { return Lan("UI_Arena_Adv_BattalLevel_Title"); } }
    public static string UI_Arena_Adv_Level { get { return Lan("UI_Arena_Adv_Level"); } }
    public static string UI_Arena_MyRank { get { return Lan("UI_Arena_MyRank"); } }
    public static string UI_Arena_PayInfo { get { return Lan("UI_Arena_PayInfo"); } }
    public static string UI_Arena_PurchaseCancel { get { return Lan("UI_Arena_PurchaseCancel"); } }
    public static string UI_Arena_RankIndex { get { return Lan("UI_Arena_RankIndex"); } }
    public static string UI_Arena_RankName { get { return Lan("UI_Arena_RankName"); } }
    public static string UI_Arena_Reward { get { return Lan("UI_Arena_Reward"); } }
    public static string UI_CARD_SMRITI_Req_Select { get { return Lan("UI_CARD_SMRITI_Req_Select"); } }
    public static string UI_CARD_SMRITI_Select { get { return Lan("UI_CARD_SMRITI_Select"); } }
    public static string UI_CARD_SMRITI_zhanli { get { return Lan("UI_CARD_SMRITI_zhanli"); } }
    public static string UI_Chat_world { get { return Lan("UI_Chat_world"); } }
    public static string UI_DISCONNECTION_Tip { get { return Lan("UI_DISCONNECTION_Tip"); } }
    public static string UI_GetFriendValue { get { return Lan("UI_GetFriendValue"); } }
    /// <summary>
    /// UI_INVITE_STETE and UI_Invite_ID differ in letter case; they are distinct keys under the
    /// ordinal comparer, and each needs its own entry.
    /// </summary>
    public static string UI_INVITE_STETE { get { return Lan("UI_INVITE_STETE"); } }
    public static string UI_Invite_ID { get { return Lan("UI_Invite_ID"); } }
    public static string UI_RES_PRODUCE_Time { get { return Lan("UI_RES_PRODUCE_Time"); } }
    public static string UI_Rebate_ReqReward { get { return Lan("UI_Rebate_ReqReward"); } }
    /// <summary>
    /// Keys named Format come back unchanged apart from escape conversion; Lan fills in no
    /// placeholders, so any values are inserted by the caller.
    /// </summary>
    public static string UpgDescTextFormat1 { get { return Lan("UpgDescTextFormat1"); } }
    public static string UpgDescTextFormat2 { get { return Lan("UpgDescTextFormat2"); } }
    public static string UseTicketToLottery { get { return Lan("UseTicketToLottery"); } }
    /// <summary>
    /// A new text is added with a getter of this same form, and its key must also be in the table
    /// that fills m_allStrings, or the screen shows the key.
    /// </summary>
    public static string YellowBattleMilitoryInfo { get { return Lan("YellowBattleMilitoryInfo"); } }
    public static string YellowBattleSuffer { get { return Lan("YellowBattleSuffer"); } }
    public static string YellowBattleTotalKill { get { return Lan("YellowBattleTotalKill"); } }
    public static string YellowBattleTotalZhanli { get { return Lan("YellowBattleTotalZhanli"); } }
}
