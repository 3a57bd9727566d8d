/*
 * Declares plain protobuf-net message contracts. Each class is a bag of fields whose ProtoContract
 * and ProtoMember attributes let the ProtoBuf serializer map it to and from protocol-buffer bytes
 * by numeric tag. None of the types has methods or shared state. Larger messages nest their parts:
 * SCBattleResult holds Frames, which hold Actions, which hold TargetDetails. Other members point
 * at separately named types such as GuildDetailInfo or TroopData, which must themselves be
 * serializable by protobuf-net for these messages to round-trip. Tag numbers, not field names,
 * identify each value on the wire, so a field can be renamed freely, but changing or reusing a tag
 * breaks peers that still use the old numbering.
 */
namespace sanguoprotocol
{
  /// <summary>
  /// Battle result message made of top-level int fields plus an ordered list of Frame steps. A
  /// repeated field keeps its element order on the wire, so frames read back in the sequence they
  /// were written.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCBattleResult
  {
    /// <summary>
    /// IsRequired makes protobuf-net write this value even when it is 0. Optional scalar members
    /// without it are left off the wire at their default and read back as that same default, so an
    /// absent value and a default value look alike to code reading the object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<SCBattleResult.Frame> frames;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public int redwin;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int battletype;

    /// <summary>
    /// Action.actionType values, numbered like the client's EActionType (7 a skill cast); a
    /// warrior skill comes after the client's last kind.
    /// </summary>
    public enum ActionType
    {
      ACTION_SKILL = 7,
      /// <summary>
      /// Values are set explicitly, so adding a member cannot shift them. Casting an int such as 9,
      /// which has no member here, to ActionType still succeeds in C# and simply matches no name.
      /// </summary>
      ACTION_WARRIORSKILL = 15,
    }

    /// <summary>
    /// One step of the battle: index numbers it, actions lists what happened in it, and the float
    /// lists carry per-side values. Each list is a separate repeated field, so nothing here forces
    /// redhp and bluehp, or the force and intel lists, to share a length.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Frame
    {
      [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
      public int index;
      [global::ProtoBuf.ProtoMember(2)]
      public System.Collections.Generic.List<SCBattleResult.Action> actions;
      [global::ProtoBuf.ProtoMember(3)]
      public System.Collections.Generic.List<float> redhp;
      [global::ProtoBuf.ProtoMember(4)]
      public System.Collections.Generic.List<float> bluehp;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
      public float redSideMorale;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
      public float blueSideMorale;
      [global::ProtoBuf.ProtoMember(7)]
      public System.Collections.Generic.List<float> redForce;
      [global::ProtoBuf.ProtoMember(8)]
      public System.Collections.Generic.List<float> redIntel;
      [global::ProtoBuf.ProtoMember(9)]
      public System.Collections.Generic.List<float> blueForce;
      [global::ProtoBuf.ProtoMember(10)]
      public System.Collections.Generic.List<float> blueIntel;
    }

    /// <summary>
    /// One event inside a Frame. Only warriorID and actionType are always written; the rest drop to
    /// 0 or null when absent.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Action
    {
      [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
      public int warriorID;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
      public int actionType;
      [global::ProtoBuf.ProtoMember(3)]
      public int actionValue;
      [global::ProtoBuf.ProtoMember(4)]
      public System.Collections.Generic.List<SCBattleResult.Action.TargetDetail> targetWarriors;
      [global::ProtoBuf.ProtoMember(5)]
      public float posx;
      [global::ProtoBuf.ProtoMember(6)]
      public float posy;

      /// <summary>
      /// Per-target entry of an Action. targetID is always sent, while nSkillIndex, detailValue and
      /// nParam1 fall back to 0 when absent.
      /// </summary>
      [global::ProtoBuf.ProtoContract()]
      public class TargetDetail
      {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int targetID;
        [global::ProtoBuf.ProtoMember(2)]
        public int nSkillIndex;
        [global::ProtoBuf.ProtoMember(3)]
        public float detailValue;
        [global::ProtoBuf.ProtoMember(4)]
        public int nParam1;
      }
    }
  }

  /// <summary>
  /// Single required uint; protobuf-net writes it as an unsigned varint, so it cannot carry a
  /// negative count.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCBidForGuildWar
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint bid_count;
  }

  /// <summary>
  /// Both ints are required, so a result whose advcardguid is 0 still sends that 0 explicitly.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCardAdvSuccessResult
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int advcardguid;
  }

  /// <summary>
  /// The version and the two totals travel alongside the list. The totals are ulong, so they can
  /// exceed the uint range used by blood in SCCardTransferInfo.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCardTransferBloodFeedList
  {
    /// <summary>
    /// Optional: a version of 0 is not written, so after reading, a sent 0 and a missing version
    /// are the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public uint version;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<CardTransferBloodNode> cur_list;
    [global::ProtoBuf.ProtoMember(3)]
    public ulong global_blood;
    [global::ProtoBuf.ProtoMember(4)]
    public ulong global_card_soul;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCCardTransferBloodRankingList
  {
    [global::ProtoBuf.ProtoMember(1)]
    public uint version;
    /// <summary>
    /// List order is kept as sent; this type does not sort the rankings or check their order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<CardTransferBloodRankingNode> rankings;
  }

  /// <summary>
  /// All four members are optional, so an instance where every value is 0 serializes to zero bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCardTransferInfo
  {
    [global::ProtoBuf.ProtoMember(1)]
    public uint hammer;
    [global::ProtoBuf.ProtoMember(2)]
    public uint gear;
    [global::ProtoBuf.ProtoMember(3)]
    public uint blood;
    [global::ProtoBuf.ProtoMember(4)]
    public uint hammer_time;
  }

  /// <summary>
  /// isDayFirstLogin is an optional bool: false is not written, and a missing field reads back as
  /// false.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCashGiftBagList
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<CashGiftBagItem> list;
    [global::ProtoBuf.ProtoMember(2)]
    public bool isDayFirstLogin;
  }

  /// <summary>
  /// Same shape as SCCopyBattleTroop: a battle-type int plus a TroopData list. Both are optional,
  /// so a type of 0 is omitted from the bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCChangeBattleTroopOrder
  {
    [global::ProtoBuf.ProtoMember(1)]
    public int iBattleType;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<TroopData> troopData;
  }

  /// <summary>
  /// Shares its layout and tag numbers with SCChangeBattleTroopOrder, so the same bytes would
  /// deserialize into either class.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCopyBattleTroop
  {
    [global::ProtoBuf.ProtoMember(1)]
    public int dstBattleType;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<TroopData> troopData;
  }

  /// <summary>
  /// Both fields are required, so a result of 0 is still sent explicitly.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCreateCharResult
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int result;
  }

  /// <summary>
  /// Carries one nested GuildDetailInfo, the same type used by SCGuildBaseInfo and, as a list, by
  /// SCGuildList.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCCreateGuild
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public GuildDetailInfo guild_info;
  }

  /// <summary>
  /// Two optional ints; values of 0 are omitted and read back as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDailySignInfo
  {
    [global::ProtoBuf.ProtoMember(1)]
    public int iCurMonthSignDayCount;
    [global::ProtoBuf.ProtoMember(2)]
    public int iLastSignTime;
  }

  /// <summary>
  /// cards and res stay null when empty. arrCollectFlag travels as a single length-prefixed bytes
  /// field whose contents protobuf-net neither splits nor checks.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataCards
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<OneCard> cards;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public byte[] arrCollectFlag;
    [global::ProtoBuf.ProtoMember(4)]
    public System.Collections.Generic.List<ValuePair> res;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCDataGuide
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int nGuideData;
  }

  /// <summary>
  /// Five separate int lists, each read into its own List&lt;int&gt;. Any list that arrives with no
  /// entries stays null rather than empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataLevels
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<int> normalopen;
    [global::ProtoBuf.ProtoMember(3)]
    public System.Collections.Generic.List<int> normalstars;
    [global::ProtoBuf.ProtoMember(4)]
    public System.Collections.Generic.List<int> hellstars;
    [global::ProtoBuf.ProtoMember(5)]
    public System.Collections.Generic.List<int> holidaystars;
    [global::ProtoBuf.ProtoMember(6)]
    public System.Collections.Generic.List<int> banditstars;
  }

  /// <summary>
  /// Both lists are optional and stay null when nothing is sent.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataMagicWeapons
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<OneMagicWeapon> weapons;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<OneAttachment> lotReslist;
  }

  /// <summary>
  /// Tags 1 to 20 are required and always written, while tags 21 to 30 are optional and dropped at
  /// 0. A peer that knows only the first twenty tags still reads those and skips the later ones as
  /// unknown fields, as protobuf does.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataMyAssets
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int stars;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public int cardsoul;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int godvalue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public int money;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public int lotcardcount;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
    public int nMilitaryOrder;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
    public int nTechPower;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
    public int bDailyDiamond;
    [global::ProtoBuf.ProtoMember(10)]
    public System.Collections.Generic.List<int> nStone;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
    public int nSmritiReel;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true)]
    public int nLotStoneCount;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true)]
    public int nLotStoneTicket;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true)]
    public int nLotLuckPoint;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true)]
    public int nGoldCoin;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true)]
    public int nSilverCoin;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true)]
    public int nJade;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true)]
    public int nBlood;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true)]
    public int nGoldKey;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true)]
    public int nSilverKey;
    [global::ProtoBuf.ProtoMember(21)]
    public int nHammer;
    [global::ProtoBuf.ProtoMember(22)]
    public int nGear;
    [global::ProtoBuf.ProtoMember(23)]
    public int nCardTotalTransferdBlood;
    [global::ProtoBuf.ProtoMember(24)]
    public int nTodayHammerBeatCount;
    [global::ProtoBuf.ProtoMember(25)]
    public int nZhangong;
    [global::ProtoBuf.ProtoMember(26)]
    public int nRMBmoney;
    [global::ProtoBuf.ProtoMember(27)]
    public int nYupai;
    [global::ProtoBuf.ProtoMember(28)]
    public int nBaodiquan;
    [global::ProtoBuf.ProtoMember(29)]
    public int nGodTicket;
    /// <summary>
    /// Optional list of ValueGroupInfo; it is null after reading when none are sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30)]
    public System.Collections.Generic.List<ValueGroupInfo> resources;
  }

  /// <summary>
  /// taskType is optional, so a type of 0 is indistinguishable from an absent one.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataMyTasks
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int finishedtaskid;
    [global::ProtoBuf.ProtoMember(3)]
    public int taskType;
  }

  /// <summary>
  /// Holds a list of nested OneSoldireTech entries, each with a required level and an optional list
  /// of item levels.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataSoldiresTech
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<SCDataSoldiresTech.OneSoldireTech> soldires;

    [global::ProtoBuf.ProtoContract()]
    public class OneSoldireTech
    {
      [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
      public int level;
      /// <summary>
      /// Stays null when an entry carries no item levels.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2)]
      public System.Collections.Generic.List<int> itemsLevel;
    }
  }

  /// <summary>
  /// Troop data message. Only prototype is required; the plan fields, jianghunCard and the rune
  /// list fall back to 0 or null when absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataTroops
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<SCDataTroops.OneTroop> troops;
    [global::ProtoBuf.ProtoMember(3)]
    public int planindex;
    [global::ProtoBuf.ProtoMember(4)]
    public int usingplan;
    [global::ProtoBuf.ProtoMember(5)]
    public uint jianghunCard;
    /// <summary>
    /// Optional string: a null name is not written, and an absent field leaves this null after
    /// reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6)]
    public string planname;
    [global::ProtoBuf.ProtoMember(7)]
    public System.Collections.Generic.List<int> rune;

    /// <summary>
    /// One troop. Its five card-guid ints, two float coordinates, zhanfa and SkillPriority are
    /// always written, and magicweaponguid is the only optional member.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class OneTroop
    {
      [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
      public int commandercardguid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
      public int xianfengcardguid;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
      public int junshicardguid;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
      public int fujiangcardguid;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
      public int shinvcardguid;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
      public float fx;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
      public float fy;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
      public int zhanfa;
      [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
      public int SkillPriority;
      [global::ProtoBuf.ProtoMember(10)]
      public int magicweaponguid;
    }
  }

  /// <summary>
  /// User data message. playername is a required string alongside required ints, while showCardID
  /// and the nested SelfAvatar are optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDataUser
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int prototype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public int uiUID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public int uiPlayerID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public int avatarmodel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public string playername;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public int realServerID;
    [global::ProtoBuf.ProtoMember(7)]
    public int showCardID;
    /// <summary>
    /// Optional sub-message: null is not written, and reading a message without it leaves this
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8)]
    public SelfAvatar avatarInfo;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCDateInfo
  {
    /// <summary>
    /// The single member is optional, so the message can arrive with kRoom null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1)]
    public DateRoom kRoom;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCDismissGuild
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint cur_guild_id;
  }

  /// <summary>
  /// The contribution and money totals are ulong, while the exp, level and tech-level values are
  /// uint; all six are required.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCDonateToGuild
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public ulong cur_contribution;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public ulong total_contribution;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public ulong guild_money;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public uint guild_exp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public uint guild_level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public uint guild_tech_level;
  }

  /// <summary>
  /// Two required uints that always travel together, even when both are 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGainRewardJubaopen
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint basic_junling;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint extra_junling;
  }

  /// <summary>
  /// Every member is optional: the uints drop at 0 and the two lists stay null when empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGetAllGuildWarBidInfo
  {
    [global::ProtoBuf.ProtoMember(1)]
    public uint bid_left_time;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<GuildWarBidSimpleNode> all_bid_guilds;
    [global::ProtoBuf.ProtoMember(3)]
    public System.Collections.Generic.List<GuildWarBidFeedNode> all_bid_feeds;
    [global::ProtoBuf.ProtoMember(4)]
    public uint guild_id;
    [global::ProtoBuf.ProtoMember(5)]
    public uint guild_title;
    [global::ProtoBuf.ProtoMember(6)]
    public uint guild_money;
    [global::ProtoBuf.ProtoMember(7)]
    public uint guild_bid_count;
  }

  /// <summary>
  /// One optional list, so a message with no entries reads back with msg_list null.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGetGuildMemberMsg
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GuildMemberMsgNode> msg_list;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGetGuildMsg
  {
    [global::ProtoBuf.ProtoMember(1)]
    public string guild_msg;
  }

  /// <summary>
  /// Two optional uint flags; a 0 in either one is not written.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGetGuildMsgFlag
  {
    [global::ProtoBuf.ProtoMember(1)]
    public uint guild_msg_flag;
    [global::ProtoBuf.ProtoMember(2)]
    public uint member_msg_flag;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGetGuildTech
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint guild_tech_level;
  }

  /// <summary>
  /// Used as the list element of SCGiftPackgeAsset. nPackageID and BoughtCount are always written,
  /// while checkConditionOK and endTime drop at false and 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGiftPackageItem
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int nPackageID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint BoughtCount;
    [global::ProtoBuf.ProtoMember(3)]
    public bool checkConditionOK;
    [global::ProtoBuf.ProtoMember(4)]
    public uint endTime;
  }

  /// <summary>
  /// autoSend is an optional bool that is omitted when false; giftItems stays null when the list is
  /// empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGiftPackgeAsset
  {
    [global::ProtoBuf.ProtoMember(1)]
    public bool autoSend;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<SCGiftPackageItem> giftItems;
  }

  /// <summary>
  /// Same shape as SCGlobalGetAllPreparingRooms: one optional GlobalRoomList under tag 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalGetAllInviteList
  {
    [global::ProtoBuf.ProtoMember(1)]
    public GlobalRoomList room_list;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalGetAllPreparingRooms
  {
    [global::ProtoBuf.ProtoMember(1)]
    public GlobalRoomList room_list;
  }

  /// <summary>
  /// Four required fields, one of them a string, plus an optional SelfAvatar sub-message.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalGuildInfo
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint avatar_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint master_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public string master_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public uint master_fighting;
    [global::ProtoBuf.ProtoMember(5)]
    public SelfAvatar avatarInfo;
  }

  /// <summary>
  /// The room_id_a and room_id_b pair is required here and recurs in SCGlobalWarNotifyBuildingState
  /// and SCGlobalWarNotifyPlayerState.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarBattleFeed
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint room_id_a;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint room_id_b;
    [global::ProtoBuf.ProtoMember(3)]
    public System.Collections.Generic.List<GlobalWarBattleFeed> feeds;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarCanInvitedFriendList
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<FriendData> friend_list;
  }

  /// <summary>
  /// Tags start at 2. Any field numbered 1 in incoming bytes has no member here and is skipped as
  /// unknown, as protobuf does.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarInfo
  {
    [global::ProtoBuf.ProtoMember(2)]
    public GlobalWarBuildingPlayerNode player_info;
    [global::ProtoBuf.ProtoMember(3)]
    public GlobalWarPairNode pair_info;
    [global::ProtoBuf.ProtoMember(4)]
    public System.Collections.Generic.List<GlobalWarBuildingStateNode> building_states;
    [global::ProtoBuf.ProtoMember(5)]
    public uint cur_building_id;
    /// <summary>
    /// Optional list: it stays null when no player states are sent, even though self_state may
    /// still be present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6)]
    public System.Collections.Generic.List<GlobalWarPlayerState> player_states;
    [global::ProtoBuf.ProtoMember(7)]
    public uint room_title;
    [global::ProtoBuf.ProtoMember(8)]
    public GlobalWarPlayerState self_state;
    [global::ProtoBuf.ProtoMember(9)]
    public GlobalWarMasterCmdNode cmd;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarMasterCmd
  {
    [global::ProtoBuf.ProtoMember(1)]
    public GlobalWarMasterCmdNode cmd;
  }

  /// <summary>
  /// The four room ids are required; battle_rlt is optional and reads back as 0 when absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyBattleRlt
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint room_id_winner;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint room_id_loser;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public uint room_id_a;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public uint room_id_b;
    [global::ProtoBuf.ProtoMember(5)]
    public uint battle_rlt;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyBuildingConquereState
  {
    [global::ProtoBuf.ProtoMember(1)]
    public GlobalWarBuildingConquereState conquere_info;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyBuildingState
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GlobalWarBuildingStateNode> state_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint room_id_a;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public uint room_id_b;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyOpenFlag
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint open_flag;
  }

  /// <summary>
  /// Only player_id is required. The two optional strings stay null when not sent, and the uints
  /// fall back to 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyPlayerBattle
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint player_id;
    [global::ProtoBuf.ProtoMember(2)]
    public string target_name;
    [global::ProtoBuf.ProtoMember(3)]
    public uint tired_layer;
    [global::ProtoBuf.ProtoMember(4)]
    public string battle_id;
    [global::ProtoBuf.ProtoMember(5)]
    public uint buff_id;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyPlayerState
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GlobalWarPlayerState> player_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint room_id_a;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public uint room_id_b;
  }

  /// <summary>
  /// Three required uints, so a start or end time of 0 is still written.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarNotifyStage
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint stage_idx;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint stage_end_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public uint stage_start_time;
  }

  /// <summary>
  /// player_id is required; the PlayerScores list stays null when it arrives empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarPlayerRanking
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint player_id;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<GlobalWarPlayerScore> PlayerScores;
  }

  /// <summary>
  /// Two optional sub-messages and two optional lists; any of them may be null after reading.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGlobalWarViewBuilding
  {
    [global::ProtoBuf.ProtoMember(1)]
    public GlobalWarPairNode pair_info;
    [global::ProtoBuf.ProtoMember(2)]
    public GlobalWarBuildingStateNode building_state;
    [global::ProtoBuf.ProtoMember(3)]
    public System.Collections.Generic.List<GlobalWarBuildingPlayerNode> all_players;
    [global::ProtoBuf.ProtoMember(4)]
    public System.Collections.Generic.List<GlobalWarBuildingBattlePairNode> battle_pairs;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGroupServerGuilds
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GuildWarSingleServerGuilds> server_guilds;
  }

  /// <summary>
  /// jubaopen_news is the only optional member; the four uint counters are always written.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGuildActivityInfo
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint huangjin_member_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint huangjin_total_killed;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public uint jubaopen_member_count;
    [global::ProtoBuf.ProtoMember(4)]
    public System.Collections.Generic.List<string> jubaopen_news;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public uint extra_rewards;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGuildBaseInfo
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public GuildDetailInfo guild_info;
  }

  /// <summary>
  /// self_guild_info is required and sent apart from the rankings list, so it is written even when
  /// rankings is empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGuildHuangjinRankingInfo
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GuildHuangjinRankingNode> rankings;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public GuildHuangjinRankingNode self_guild_info;
  }

  /// <summary>
  /// applied_guilds is a list of uint ids kept apart from guild_infos; the two lists are not paired
  /// by position.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGuildList
  {
    [global::ProtoBuf.ProtoMember(1)]
    public System.Collections.Generic.List<GuildDetailInfo> guild_infos;
    [global::ProtoBuf.ProtoMember(2)]
    public System.Collections.Generic.List<uint> applied_guilds;
  }

  [global::ProtoBuf.ProtoContract()]
  public class SCGuildMemberInfo
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public GuildMemberInfo member_self;
  }

  /// <summary>
  /// Same layout as SCGlobalWarBattleFeed, with two required guild ids in place of room ids and an
  /// optional list of GuildWarBattleFeed entries.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SCGuildWarBattleFeed
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public uint guild_id_a;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public uint guild_id_b;
    [global::ProtoBuf.ProtoMember(3)]
    public System.Collections.Generic.List<GuildWarBattleFeed> feeds;
  }
}
