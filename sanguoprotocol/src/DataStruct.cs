/*
 * Declares protobuf-net message contracts for Kungfu room and player state, mail storage and
 * delivery, market and mercenary lists, login and enter-game exchanges, teams, paths, recall and
 * new-player notices, repeat battles, resource tasks, and several SC notices. Each class is a
 * plain field bag with no logic. protobuf-net encodes every ProtoMember field under its tag
 * number, so tags, not field names or declaration order, decide how bytes map back to fields.
 * Messages nest inside one another: KungfuRoom holds two KungfuPlayer values, MailAssets holds
 * OneMailAsset records that may embed a MailForm with OneAttachment lists, PathList holds Path
 * holding point2, and the result-list classes wrap their element types. Callers fill the fields
 * before serializing and read them after deserializing; no state is shared between instances.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{

		/// <summary>
		/// Per-player record for the Kungfu room, held twice in KungfuRoom as kRed and kBlue. Tags
		/// run 1 to 8 and then resume at 10, so tag 9 is unused. A tag number, not a field name,
		/// identifies a value on the wire, so changing or reusing a number makes already-encoded
		/// data decode into the wrong field.
		/// </summary>
		[ProtoContract]
		public class KungfuPlayer
		{
			/// <summary>
			/// Optional scalars with a zero default are left off the wire by protobuf-net while
			/// they hold 0. A reader therefore cannot tell an explicit 0 from a value that was
			/// never set, and gets 0 either way.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 iZhanli = default(System.Int32);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iTotalWin = default(System.Int32);
			[ProtoMember(3, IsRequired = false)]
        	public System.Int32 iTotalFail = default(System.Int32);
			[ProtoMember(4, IsRequired = false)]
        	public System.String strName = default(System.String);
			[ProtoMember(5, IsRequired = false)]
        	public System.Int32 iPlayerId = default(System.Int32);
			[ProtoMember(6, IsRequired = false)]
        	public System.Int32 iAvatarID = default(System.Int32);
			[ProtoMember(7, IsRequired = false)]
        	public System.Int32 iRegionId = default(System.Int32);
			[ProtoMember(8, IsRequired = false)]
        	public System.Int32 iCliServerid = default(System.Int32);
			[ProtoMember(10, IsRequired = false)]
			public List<System.Int32> kCurrentFail = null;
			[ProtoMember(11, IsRequired = false)]
        	public System.Int32 iState = default(System.Int32);
			[ProtoMember(12, IsRequired = false)]
        	public System.Int32 iServerId = default(System.Int32);
			[ProtoMember(13, IsRequired = false)]
			public List<System.Int32> kPickedCards = null;
			[ProtoMember(14, IsRequired = false)]
			public List<System.Int32> kPickedWeapons = null;
			[ProtoMember(15, IsRequired = false)]
			public List<SimpleTroop> kTroopPlan = null;
			[ProtoMember(16, IsRequired = false)]
        	public System.Int32 iSeasonId = default(System.Int32);
			[ProtoMember(17, IsRequired = false)]
        	public System.Int32 iChallCount = default(System.Int32);
			[ProtoMember(18, IsRequired = false)]
        	public System.Int32 iVip = default(System.Int32);
			[ProtoMember(19, IsRequired = false)]
			public List<System.Int32> kWarriorCardToChoose = null;
			[ProtoMember(20, IsRequired = false)]
			public List<System.Int32> kWeaponCardToChoose = null;
			[ProtoMember(21, IsRequired = false)]
			public List<System.Int32> kWarriorCardToLook = null;
			[ProtoMember(22, IsRequired = false)]
        	public System.Boolean bRewarded = default(System.Boolean);
			[ProtoMember(23, IsRequired = false)]
        	public System.UInt32 iPlayerStateEndTime = default(System.UInt32);
			[ProtoMember(24, IsRequired = false)]
        	public System.Int32 iHead = default(System.Int32);
			[ProtoMember(25, IsRequired = false)]
        	public System.Int32 iContinueWin = default(System.Int32);
			[ProtoMember(26, IsRequired = false)]
        	public System.Int32 iContinueWinCount = default(System.Int32);
			[ProtoMember(27, IsRequired = false)]
        	public SelfAvatar avatarInfo = null;
		}

		/// <summary>
		/// Room state that pairs two players as nested KungfuPlayer messages. A room encoded with
		/// only kRed set decodes with kBlue null, so code that reads both sides must check each
		/// one.
		/// </summary>
		[ProtoContract]
		public class KungfuRoom
		{
			[ProtoMember(1, IsRequired = false)]
			public System.Int64 iRoomId = default(System.Int64);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iMasterServer = default(System.Int32);
			[ProtoMember(3, IsRequired = false)]
			public KungfuPlayer kRed = null;
			[ProtoMember(4, IsRequired = false)]
			public KungfuPlayer kBlue = null;
			[ProtoMember(5, IsRequired = false)]
        	public System.Int32 iRoomState = default(System.Int32);
			/// <summary>
			/// iStateEndTime is unsigned 32-bit like KungfuPlayer.iPlayerStateEndTime, so the two
			/// can be compared directly without a sign conversion.
			/// </summary>
			[ProtoMember(6, IsRequired = false)]
        	public System.UInt32 iStateEndTime = default(System.UInt32);
			[ProtoMember(7, IsRequired = false)]
        	public System.Boolean bFromWin = default(System.Boolean);
			/// <summary>
			/// kBattleInfo is a nested message and stays null unless the sender filled it.
			/// </summary>
			[ProtoMember(8, IsRequired = false)]
        	public BattleInfo kBattleInfo = null;
			[ProtoMember(9, IsRequired = false)]
        	public System.Int32 iRandomSeed = default(System.Int32);
			[ProtoMember(10, IsRequired = false)]
        	public System.Int32 iBuzhenFinish = default(System.Int32);
		}

		/// <summary>
		/// bitFlag is marked required and carries raw bytes, while IntFlag carries integers. How
		/// individual bits or entries map to flags is decided by the code that reads them, not by
		/// this contract.
		/// </summary>
		[ProtoContract]
		public class LimitAsset
		{
			[ProtoMember(1, IsRequired = true)]
			public byte[] bitFlag = null;
			[ProtoMember(2, IsRequired = false)]
			public List<System.Int32> IntFlag = null;
		}
//--------------------邮件存储--------------------
		[ProtoContract]
		public class MailAssets
		{
			/// <summary>
			/// Stored mail box: a list of OneMailAsset records plus a flag. With no mails the list
			/// stays null after decoding.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<OneMailAsset> mails = null;
			/// <summary>
			/// The explicit false initializer equals the type default, so a false isNewMailSvr is
			/// omitted on the wire and reads back as false.
			/// </summary>
			[ProtoMember(2, IsRequired = false)]
        	public System.Boolean isNewMailSvr = false;
		}
		/// <summary>
		/// Flattened mail view that keeps title, text and sender name as strings. OneMailAsset and
		/// MailForm keep the same kinds of data as byte arrays, so code converting between the two
		/// must choose a text encoding, which this contract does not fix.
		/// </summary>
		[ProtoContract]
		public class MailData
		{
			[ProtoMember(1, IsRequired = false)]
        public System.String strMailGUID = default(System.String);
			[ProtoMember(2, IsRequired = false)]
        public System.UInt32 iMailID = default(System.UInt32);
			/// <summary>
			/// Same UInt64 type as OneMailAsset.ulSendTime, so the value copies across without a
			/// cast or loss of range.
			/// </summary>
			[ProtoMember(3, IsRequired = false)]
        public System.UInt64 ulSendTime = default(System.UInt64);
			[ProtoMember(4, IsRequired = false)]
        public System.Int32 iFormIndex = default(System.Int32);
			/// <summary>
			/// iReadFlag and iGainFlag are plain Int32 values here but UInt32-free Int32 in
			/// OneMailAsset as well, so flag values move between the two records unchanged.
			/// </summary>
			[ProtoMember(5, IsRequired = false)]
        public System.Int32 iReadFlag = default(System.Int32);
			[ProtoMember(6, IsRequired = false)]
        public System.Int32 iGainFlag = default(System.Int32);
			/// <summary>
			/// Repeated strings keep their order on the wire; an absent parameter list decodes as
			/// null, not as an empty list.
			/// </summary>
			[ProtoMember(7, IsRequired = false)]
			public List<System.String> strUltraParams = null;
			[ProtoMember(8, IsRequired = false)]
        public System.Int32 iType = default(System.Int32);
			[ProtoMember(9, IsRequired = false)]
        public System.String strTitle = default(System.String);
			[ProtoMember(10, IsRequired = false)]
        public System.String strText = default(System.String);
			[ProtoMember(11, IsRequired = false)]
        public System.String strFromName = default(System.String);
			/// <summary>
			/// Attachments reuse OneAttachment, the same element type MailForm uses, so attachment
			/// lists can move between the two records unchanged.
			/// </summary>
			[ProtoMember(12, IsRequired = false)]
			public List<OneAttachment> attachments = null;
		}
		[ProtoContract]
		public class MailDataList
		{
			/// <summary>
			/// Wraps a mail list in a message, because a protobuf payload must be a message and a
			/// bare repeated field cannot be encoded on its own.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public List<MailData> mail = null;
		}
		/// <summary>
		/// Mail template. Fields 1 to 7 are required, and protobuf-net writes required values even
		/// when they hold defaults, so a decoder always receives iFormIndex, iType, iTextID and
		/// iCount, including when they are 0.
		/// </summary>
		[ProtoContract]
		public class MailForm
		{
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 iFormIndex = default(System.Int32);
			[ProtoMember(2, IsRequired = true)]
        	public System.Int32 iType = default(System.Int32);
			[ProtoMember(3, IsRequired = true)]
        	public System.Int32 iTextID = default(System.Int32);
			[ProtoMember(4, IsRequired = true)]
        	public System.Int32 iCount = default(System.Int32);
			/// <summary>
			/// Title, text and sender name are raw bytes, unlike the string fields in MailData. The
			/// bytes are passed through as they are, and no text encoding is applied here.
			/// </summary>
			[ProtoMember(5, IsRequired = true)]
        	public System.Byte[] strTitle = default(global::System.Byte[]);
			[ProtoMember(6, IsRequired = true)]
        	public System.Byte[] strText = default(global::System.Byte[]);
			[ProtoMember(7, IsRequired = true)]
        	public System.Byte[] strFromName = default(global::System.Byte[]);
			[ProtoMember(8, IsRequired = false)]
			public List<OneAttachment> attachments = null;
			/// <summary>
			/// scontent is a string field sitting beside the byte-array text fields; it is optional
			/// and is omitted while null.
			/// </summary>
			[ProtoMember(9, IsRequired = false)]
        	public System.String scontent = default(System.String);
		}
		[ProtoContract]
		public class MailRewards
		{
			/// <summary>
			/// mailID and error are required and are therefore always written, even as 0.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.UInt32 mailID = default(System.UInt32);
			[ProtoMember(2, IsRequired = true)]
        	public System.Int32 error = default(System.Int32);
			[ProtoMember(3, IsRequired = false)]
			public List<System.Int32> index = null;
			/// <summary>
			/// mails carries a single OneMailAsset, not a list, and is null when no mail record is
			/// attached.
			/// </summary>
			[ProtoMember(4, IsRequired = false)]
        	public OneMailAsset mails = null;
		}
//--------------------装备商店--------------------
		[ProtoContract]
		public class MarketItem
		{
			/// <summary>
			/// Market entry pairing a row id with a purchase count. Both are optional, so an item
			/// with count 0 encodes only its id.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 iCsvId = default(System.Int32);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iBuyCount = default(System.Int32);
		}
		[ProtoContract]
		public class MercenaryItem
		{
			/// <summary>
			/// One mercenary offer. The nested avatarInfo and the iCsvCards list are optional and
			/// decode as null when absent.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 iPid = default(System.Int32);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iZhanli = default(System.Int32);
			[ProtoMember(3, IsRequired = false)]
        	public System.String strName = default(System.String);
			[ProtoMember(4, IsRequired = false)]
        	public SelfAvatar avatarInfo = null;
			[ProtoMember(5, IsRequired = false)]
        	public System.Int32 iLeftCount = default(System.Int32);
			[ProtoMember(6, IsRequired = false)]
			public List<System.Int32> iCsvCards = null;
			[ProtoMember(7, IsRequired = false)]
        	public System.String strPlanName = default(System.String);
		}
		[ProtoContract]
		public class MercenaryList
		{
			/// <summary>
			/// List wrapper for mercenary offers, following the same pattern as MailDataList.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<MercenaryItem> kItems = null;
		}
		[ProtoContract]
		public class MiliRestraint
		{
			/// <summary>
			/// Three float rows under tags 1 to 3. Without IsPacked, protobuf-net writes each float
			/// with its own key, so a row of three values costs 3 × (1 key byte + 4 data bytes) =
			/// 15 bytes.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<float> row0 = null;
			[ProtoMember(2, IsRequired = false)]
			public List<float> row1 = null;
			[ProtoMember(3, IsRequired = false)]
			public List<float> row2 = null;
		}
//-------------------------------------------c2snclogin命令---------------------------
// 新客户端请求用户登录服务命令(客户端-服务器)
	[ProtoContract]
	public class NCSLogin
	{
		/// <summary>
		/// Client login request. Every field except jsonParam is required and is always written, so
		/// an unset int goes out as 0. NSCLogin returns uid, aid, reqid, serverid and strMac under
		/// the same field names.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int		uid				= default(int);			//int				

		[ProtoMember(2, IsRequired = true)]
		public int		aid				= default(int);			//int				

		[ProtoMember(3, IsRequired = true)]
		public string	strMac			= default(string);			//string			mac地址

		[ProtoMember(4, IsRequired = true)]
		public int		reqid			= default(int);			//int				

		[ProtoMember(5, IsRequired = true)]
		public int		serverid		= default(int);

		/// <summary>
		/// The field name vesionid is the one both sides bind to. Renaming the C# field does not
		/// affect the wire, but changing tag 6 does.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public int		vesionid		= default(int);			//int				

		[ProtoMember(7, IsRequired = true)]
		public string	strAID			= default(string);			//string			用户账号

		[ProtoMember(8, IsRequired = true)]
		public string	strSesionID		= default(string);			//string			第三方登录平台返回的sessionid

		/// <summary>
		/// jsonParam is the only optional field; a null string is not written, and its JSON layout
		/// is not defined here.
		/// </summary>
		[ProtoMember(9, IsRequired = false)]
		public string	jsonParam		= default(string);

	}
//-------------------------------------------c2snenter命令---------------------------
	[ProtoContract]
	public class NEnterGame
	{
		/// <summary>
		/// Enter-game request. The first four ints are required and always encoded; accountID and
		/// jsonParam are optional. playerid has the same name and type as the playerid returned in
		/// NSCLogin.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int uid = default(int);              //int			

		[ProtoMember(2, IsRequired = true)]
		public int playerid = default(int);                    //int  玩家角色ID  

		/// <summary>
		/// bDebug is declared as an int, not a bool, so it encodes as a varint and may carry any
		/// Int32 value.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int bDebug = default(int);					//int  是否为DEBUG状态

		[ProtoMember(4, IsRequired = true)]
		public int serverid = default(int);

		[ProtoMember(5, IsRequired = false)]
		public string accountID = default(string);			//string  账号

		[ProtoMember(6, IsRequired = false)]
		public string jsonParam = default(string);
	}
		
		
//-------------------------------------------S2CNewPlayerActiMsgCommand命令---------------------------
//用户 新玩家反馈消息(服务器-客户端)
	[ProtoContract]
	public class NewPlayerActiMsg
	{
		/// <summary>
		/// Uses PlayerReturnItem, the same element type as PlayerReturnMsg.returnItems, so item
		/// entries can be shared between the two messages.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
        public System.Collections.Generic.List<PlayerReturnItem> progressItems = null;
		[ProtoMember(2, IsRequired = false)]
        public System.Int32 curDay = default(System.Int32);
		/// <summary>
		/// isOpen is an int; because it is optional, a 0 value is omitted on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
        public System.Int32 isOpen = default(System.Int32);
	}
//-------------------------------------------c2snslogin命令---------------------------
	[ProtoContract]
	public class NSCLogin
	{
		/// <summary>
		/// Login reply. Its first seven fields are required, so result and the echoed ids are
		/// always present in the encoding; accountID and jsonParam may be absent.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
        public System.Int32 result = default(System.Int32);
		[ProtoMember(2, IsRequired = true)]
        public System.Int32 uid = default(System.Int32);
		[ProtoMember(3, IsRequired = true)]
        public System.Int32 aid = default(System.Int32);
		[ProtoMember(4, IsRequired = true)]
        public System.Int32 reqid = default(System.Int32);
		[ProtoMember(5, IsRequired = true)]
        public System.Int32 playerid = default(System.Int32);
		[ProtoMember(6, IsRequired = true)]
        public System.Int32 serverid = default(System.Int32);
		[ProtoMember(7, IsRequired = true)]
        public System.String strMac = default(string);			//mac地址
		[ProtoMember(8, IsRequired = false)]
        public System.String accountID = default(string);			//账号
		[ProtoMember(9, IsRequired = false)]
        public System.String jsonParam = default(string);
	}
//-------------------------------------------邮件操作命令---------------------------
		[ProtoContract]
		public class	OneAttachment
		{
			/// <summary>
			/// Attachment entry. Type and count are required and always written; the optional
			/// iParam list carries any extra integers.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        public System.Int32 iType = default(System.Int32);
			[ProtoMember(2, IsRequired = true)]
        public System.Int32 iCount = default(System.Int32);
			[ProtoMember(3, IsRequired = false)]
			public List<System.Int32> iParam = null;
		}
		[ProtoContract]
		public class	OneCard
		{
			/// <summary>
			/// Card record. Fields 1 to 4 are required, so guid, cardID, caredLevel and
			/// cardAdvLevel are encoded even when 0.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        public System.Int32 guid = default(System.Int32);			//int				
			[ProtoMember(2, IsRequired = true)]
        public System.Int32 cardID = default(System.Int32);                    //int  卡牌在CSV中的ID  
			[ProtoMember(3, IsRequired = true)]
        public System.Int32 caredLevel = default(System.Int32);                //int  卡牌的等级  
			[ProtoMember(4, IsRequired = true)]
        public System.Int32 cardAdvLevel = default(System.Int32);              //int  卡牌模型的等级  
			/// <summary>
			/// arrStoneLevel and arrStoneStar are independent repeated fields; nothing here
			/// enforces equal lengths between them.
			/// </summary>
			[ProtoMember(5, IsRequired = false)]
			public List<System.Int32> arrStoneLevel = null;
			[ProtoMember(6, IsRequired = false)]
			public List<System.Int32> arrStoneStar = null;
			/// <summary>
			/// An optional bool, so locked is written only when true.
			/// </summary>
			[ProtoMember(7, IsRequired = false)]
        	public System.Boolean locked = default(System.Boolean);				
			[ProtoMember(8, IsRequired = false)]
        public bool juexingActive = default(bool);
			[ProtoMember(9, IsRequired = false)]
        public int juexingExp = default(int);
			[ProtoMember(10, IsRequired = false)]
			public List<int> juexingTalent = null;
			[ProtoMember(11, IsRequired = false)]
        public int schoolSkillId = default(int);
			/// <summary>
			/// rebelFateTalent is a nested message and is null when not sent.
			/// </summary>
			[ProtoMember(12, IsRequired = false)]
        public ValueGroup rebelFateTalent = null;
		}
		[ProtoContract]
		public class	OneMagicWeapon
		{
			/// <summary>
			/// Magic weapon record in which every field is optional, so a default-valued weapon
			/// encodes to an empty message.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 guid = default(System.Int32);				
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 csvID = default(System.Int32);                    //int  魔器在CSV中的ID
		[ProtoMember(3, IsRequired = false)]
			public List<System.Int32> baseAttrs = null;	//int  魔器的基础属性列表
		[ProtoMember(4, IsRequired = false)]
			public List<System.Int32> ultraAttrs = null;	//int  魔器的附加属性列表
		[ProtoMember(5, IsRequired = false)]
			public List<System.Int32> ultraExps = null;	//int  魔器的附加属性熔炼经验列表
			[ProtoMember(6, IsRequired = false)]
        	public System.Int32 formulaID = default(System.Int32);                 //int  魔器的当前附加属性创建按钮在CSV中的ID
			[ProtoMember(7, IsRequired = false)]
        	public System.Int32 enhanceLev = default(System.Int32);				
			[ProtoMember(8, IsRequired = false)]
        	public System.Boolean locked = default(System.Boolean);			
			/// <summary>
			/// mbaseAttrs, multraAttrs and smeltAttrs are ValueGroup messages under tags 9 to 11.
			/// They are distinct from the integer lists at tags 3 to 5, and each of them decodes as
			/// null when absent.
			/// </summary>
			[ProtoMember(9, IsRequired = false)]
        public ValueGroup mbaseAttrs = null;				
			[ProtoMember(10, IsRequired = false)]
        public ValueGroup multraAttrs = null;				
			[ProtoMember(11, IsRequired = false)]
        public ValueGroup smeltAttrs = null;				
		}
		[ProtoContract]
		public class	OneMailAsset
		{
			/// <summary>
			/// Stored mail record. Tags 1 to 9 are required, so ids, flags, send time and the
			/// sContent bytes are always written; only mailForm is optional.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.UInt32 iMailID = default(System.UInt32);
			/// <summary>
			/// Player ids here are UInt32 varints, so each needs between 1 and 5 bytes, depending
			/// on its size.
			/// </summary>
			[ProtoMember(2, IsRequired = true)]
        	public System.UInt32 iToPlayerID = default(System.UInt32);
			[ProtoMember(3, IsRequired = true)]
        	public System.UInt32 iFromPlayerID = default(System.UInt32);
			[ProtoMember(4, IsRequired = true)]
        	public System.UInt64 ulSendTime = default(System.UInt64);
			[ProtoMember(5, IsRequired = true)]
        	public System.Int32 iFormIndex = default(System.Int32);
			[ProtoMember(6, IsRequired = true)]
        	public System.Int32 iExtraInfo = default(System.Int32);
			[ProtoMember(7, IsRequired = true)]
        	public System.Int32 iReadFlag = default(System.Int32);
			[ProtoMember(8, IsRequired = true)]
        	public System.Int32 iGainFlag = default(System.Int32);
			[ProtoMember(9, IsRequired = true)]
        	public System.Byte[] sContent = default(global::System.Byte[]);
			[ProtoMember(10, IsRequired = false)]
        	public MailForm mailForm = null;
		}
//-------------------------------------------S2COneTeamCommand命令---------------------------
//创建或更新一个队伍 V0.2(服务器-客户端)
		[ProtoContract]
		public class	OneTeam
		{
			/// <summary>
			/// Team create or update record. All fields are optional, so an update that omits
			/// kMembers decodes with a null member list.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        public System.Int32 iId = default(System.Int32);			//队伍唯一ID
		[ProtoMember(2, IsRequired = false)]
			public List<TeamMember> kMembers = null;//组员列表
			/// <summary>
			/// uiAutoDisbandTime is a UInt32 timestamp, so a value of 0 is omitted from the
			/// encoding.
			/// </summary>
			[ProtoMember(3, IsRequired = false)]
        public System.UInt32 uiAutoDisbandTime = default(System.UInt32);//自动解散时间戳
			[ProtoMember(4, IsRequired = false)]
        public System.Int32 iLevel = default(System.Int32);			//玩家等级
			[ProtoMember(5, IsRequired = false)]
        public System.Int32 iZhanliLimit = default(System.Int32);//战力要求
			[ProtoMember(6, IsRequired = false)]
        public System.Boolean bIsSecret = default(System.Boolean);//是否保密
			[ProtoMember(7, IsRequired = false)]
        public System.Int32 iInviter = default(System.Int32);//邀请者ID
		}
//-------------------------------------------S2CPlotPathListMsg命令---------------------------
//用户 剧情出现了客户端移动消息(服务器-客户端)
		[ProtoContract]
		public class Path
		{
			/// <summary>
			/// Ordered points of one path. Repeated fields keep element order, so point sequence
			/// survives the round trip.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<point2> points = null;
		}
		[ProtoContract]
		public class PathList
		{
			/// <summary>
			/// Path list wrapper; each Path is encoded as a nested length-delimited message.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<Path> pathList = null;
		}
		[ProtoContract]
		public class PlayerReturnItem
		{
			/// <summary>
			/// Item progress entry, used by both NewPlayerActiMsg and PlayerReturnMsg; all three
			/// fields are optional.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        public System.Int32 csvID = default(System.Int32);                    //int  第三方平台ID
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 count = default(System.Int32);                    //int  已购买的个数
			[ProtoMember(3, IsRequired = false)]
        public System.Boolean rewarded = default(System.Boolean);        //bool  奖励是否已领取
		}
//-------------------------------------------S2CReturnProgramMsg命令---------------------------
//用户召回消息(服务器-客户端)
		[ProtoContract]
		public class PlayerReturnMsg
		{
			/// <summary>
			/// Recall notice. closeDate is UInt32 while most other fields are Int32, and
			/// returnItems decodes as null when no items arrive.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 returnType = default(System.Int32);                //int  召回类型
			[ProtoMember(2, IsRequired = false)]
        	public System.UInt32 closeDate = default(System.UInt32);        //UInt32  召回截止日期
			[ProtoMember(3, IsRequired = false)]
        	public System.Int32 callerPlayerID = default(System.Int32);                          //int  召回人的ID
			[ProtoMember(4, IsRequired = false)]
        	public System.Int32 callerShowCard = default(System.Int32);                     //int  召回人的形象卡牌
			[ProtoMember(5, IsRequired = false)]
        	public System.String callerName = default(System.String);                  //string  召回人的名字
			[ProtoMember(6, IsRequired = false)]
        	public System.Int32 costMoney = default(System.Int32);                             //int  召回需要支付的钱
			[ProtoMember(7, IsRequired = false)]
        	public System.Int32 loginDays = default(System.Int32);//int  召回线路下玩家登录天数
			[ProtoMember(8, IsRequired = false)]
			public List<PlayerReturnItem> returnItems = null;
			[ProtoMember(9, IsRequired = false)]
        	public System.Int32 passDays = default(System.Int32);//int  全平台注册天数
			/// <summary>
			/// avatarInfo is optional and is null when the sender leaves it out.
			/// </summary>
			[ProtoMember(10, IsRequired = false)]
        	public SelfAvatar avatarInfo = null;
		}
		[ProtoContract]
		public class	point2
		{
			/// <summary>
			/// Coordinates are Singles, encoded as fixed 32-bit values. Because both are required,
			/// a 0 coordinate is still written, so each point costs 2 × (1 + 4) = 10 bytes.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        public System.Single x = default(System.Single);
			[ProtoMember(2, IsRequired = true)]
        public System.Single z = default(System.Single);
		}
		[ProtoContract]
		public class PVPBattlePlunderInfo
		{
			/// <summary>
			/// Plunder state in which all fields are optional; zeros are omitted and read back as
			/// 0.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 plunderCardsoul = default(System.Int32);            //int  当前夺魂点数
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 taskId = default(System.Int32);                      //int  任务实例id
			[ProtoMember(3, IsRequired = false)]
        	public System.Int32 csvTaskId = default(System.Int32);                   //int  任务在CSV的ID
			[ProtoMember(4, IsRequired = false)]
        	public System.Int32 maxLevel = default(System.Int32);                    //int  掠夺关卡的最大值
			[ProtoMember(5, IsRequired = false)]
        	public System.Int32 rewardLevel = default(System.Int32);                 //int  掠夺关卡当前难度
		}
		[ProtoContract]
		public class PVPRegister
		{
			/// <summary>
			/// Both members are nested messages, and either one may arrive null independently of
			/// the other.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public TroopAbstract abs = null;                //对方的战队简介
			[ProtoMember(2, IsRequired = false)]
        	public BattleTroop troop = null;                                                  //对方的战队数据
		}
//-------------------------------------------S2CRemPlyAddCommand消息---------------------------
//为客户端增加远程玩家 V0.2（服务器-客户端）
		[ProtoContract]
		public class RemotePlayerInfo
		{
			/// <summary>
			/// Remote player entry. Six fields are required and always written, while avatarInfo is
			/// optional.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 playerid = default(System.Int32);				
			[ProtoMember(2, IsRequired = true)]
			public int zhanLevel = default(int);			//战斗等级
			[ProtoMember(3, IsRequired = true)]
        	public System.Int32 avatarid = default(System.Int32);				//玩家头像
			[ProtoMember(4, IsRequired = true)]
        	public System.String playername = default(string);			//玩家名字		
			[ProtoMember(5, IsRequired = true)]
        	public System.Int32 coreWarriorCardId = default(System.Int32);			
			[ProtoMember(6, IsRequired = true)]
        	public System.Int32 coreWarriorSkillId = default(System.Int32);			
			[ProtoMember(7, IsRequired = false)]
        	public SelfAvatar avatarInfo = null;
		}
//-------------------------------------------种族回廊副本消息---------------------------
    //-------------------------------------------RepeatBattleResultCommand命令------------------------
    //通知客户端战斗结果
		[ProtoContract]
		public class RepeatBattleResult
		{
			/// <summary>
			/// All three ints are required, so a 0 index is still encoded rather than dropped.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 index = default(System.Int32);          	//int 战斗结果，0即失败，其他值为击败的关卡id
			[ProtoMember(2, IsRequired = true)]
        	public System.Int32 iCardID = default(System.Int32);			//int  卡牌在CSV中的ID  
			[ProtoMember(3, IsRequired = true)]
        	public System.Int32 iCardSoup = default(System.Int32);         //int  神魄  
			/// <summary>
			/// Reward lists for this result; either one decodes as null when nothing was sent.
			/// </summary>
			[ProtoMember(4, IsRequired = false)]
			public List<OneMagicWeapon> Weapon = null;	//VGV2 	击败该卡后获得的魔器
			[ProtoMember(5, IsRequired = false)]
			public List<stGoods> resources = null;//VGV2 	击败该卡后获得的资源
		}
//-------------------------------------------CQRepeatBattleResultList命令------------------------
//通知客户端击飞的所有敌人列表
		[ProtoContract]
		public class RepeatBattleResultList
		{
			/// <summary>
			/// Wraps results in a message; the list order on the wire is the order in which readers
			/// receive them.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public System.Collections.Generic.List<RepeatBattleResult> kResult = null;		//VGV2
		}
//-------------------------------------------CRepeatChallengeResult命令------------------------
		[ProtoContract]
		public class RepeatChallengeResult
		{
			/// <summary>
			/// All four fields are required, so a false bGetItem is written explicitly instead of
			/// being omitted.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 iCardID = default(System.Int32);                 //int  卡牌在CSV中的ID  
			[ProtoMember(2, IsRequired = true)]
        	public System.Boolean bGetItem = default(System.Boolean);                 //bool 是否获得道具 
			[ProtoMember(3, IsRequired = true)]
        	public System.Int32 iLevelId = default(System.Int32);          	//int 此关卡id
			[ProtoMember(4, IsRequired = true)]
        	public System.Int32 iIndex = default(System.Int32);          	//int 第几张卡牌 
		}
//-------------------------------------------CRepeatChallengeResultList命令------------------------
		[ProtoContract]
		public class RepeatChallengeResultList
		{
			/// <summary>
			/// Result list wrapper, following the same pattern as RepeatBattleResultList.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public System.Collections.Generic.List<RepeatChallengeResult> kResult = null;//VGV2
		}
		[ProtoContract]
		public class ReservedDataAsset
		{
			/// <summary>
			/// Parallel stores for 32-bit and 64-bit integers. In standard protobuf int32 encoding,
			/// a negative Int32 such as -1 is sign-extended and takes 10 bytes.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public List<System.Int32> Int32Data = null;
			[ProtoMember(2, IsRequired = false)]
			public List<System.Int64> Int64Data = null;
		}
		[ProtoContract]
		public class ResTask
		{
			/// <summary>
			/// iTaskId and iStartTime are required and always present, while iCsvTaskId is optional
			/// and reads as 0 when omitted.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 iTaskId = default(System.Int32);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iCsvTaskId = default(System.Int32);
			[ProtoMember(3, IsRequired = true)]
        	public System.Int64 iStartTime = default(System.Int64);
			[ProtoMember(4, IsRequired = false)]
			public List<ResTaskCard> arrResCard = null;		//VGV2
			[ProtoMember(5, IsRequired = false)]
			public List<System.Int32> iPlunderedLevel = null;
			[ProtoMember(6, IsRequired = false)]
			public List<System.Int32> iCondId = null;		//VGV2
		}
//-------------------------------------------S2CResTaskAddCommand命令---------------------------
// 新增一个资源任务(服务器-客户端)
		[ProtoContract]
		public class ResTaskCard
		{
			/// <summary>
			/// Card reference inside a resource task. Both fields are optional, so an all-zero card
			/// encodes as an empty sub-message.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Int32 iGuid = default(System.Int32);
			[ProtoMember(2, IsRequired = false)]
        	public System.Int32 iCsvId = default(System.Int32);
		}
//-------------------------------------------S2CRuneLevelBattle命令---------------------------
//神魔界战斗(服务器-客户端)
//-------------------------------------------S2CRuneLevel命令---------------------------
//神魔界查询奖励关卡是否开启(服务器-客户端)
//-------------------------------------------S2SCAccreditCardInfoCommand命令---------------------------
//密武令卡牌信息(服务器-客户端)
		[ProtoContract]
		public class SCAccreditCardInfo
		{
			/// <summary>
			/// event_count is required and is always written, even at 0; the three lists are
			/// optional and decode as null when empty.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
			public System.Collections.Generic.List<AccreditCardNode> AccreditCards = null;
			[ProtoMember(2, IsRequired = true)]
        	public System.UInt32 event_count = default(System.UInt32);
			/// <summary>
			/// reward_counts holds unsigned values, each encoded as a varint.
			/// </summary>
			[ProtoMember(3, IsRequired = false)]
        	public System.Collections.Generic.List<System.UInt32> reward_counts = null;
			[ProtoMember(4, IsRequired = false)]
			public System.Collections.Generic.List<AccreditMapNode> AccreditMaps = null;
		}
		[ProtoContract]
		public class SCAccreditBatchCompleteEvents
		{
			/// <summary>
			/// Batch completion notice: a count plus a list of reward units. Both are optional.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.UInt32 batch_event_count = default(System.UInt32);
			[ProtoMember(2, IsRequired = false)]
			public System.Collections.Generic.List<AccreditBatchRewardUnit> event_rewards = null;
		}	
		[ProtoContract]
		public class SCAccreditEventList
		{
			/// <summary>
			/// Event ids are sent as a repeated UInt32 field, keeping their order.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Collections.Generic.List<System.UInt32> events = null;
		}

//-------------------------------------------SAdventureArchiveCommand命令---------------------------
		[ProtoContract]
		public class SCAdventureArchive
		{
			/// <summary>
			/// Adventure archive. Tags 1 to 5 are required, so the flag bytes and counters are
			/// always encoded, while the list of timed entries is optional.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.Int32 prototype = default(System.Int32);		//S2CAdventureArchiveCommand
			[ProtoMember(2, IsRequired = true)]
        	public System.Byte[] arrCardAdventureFlag = default(System.Byte[]);//卡牌奇遇挑战记录
			[ProtoMember(3, IsRequired = true)]
        	public System.Int32 nTopTaskAdventure = default(System.Int32);//最高任务
			[ProtoMember(4, IsRequired = true)]
        	public System.Int32 nTopForceAdventure = default(System.Int32);//最高战力
			[ProtoMember(5, IsRequired = true)]
        	public System.Int32 nTimeAdventureCount = default(System.Int32);//定时奇遇
			[ProtoMember(6, IsRequired = false)]
			public System.Collections.Generic.List<SCOneTimeAdventure> kSCOneTimeAdventure = null;
			/// <summary>
			/// A nested type needs its own ProtoContract, because protobuf-net only serializes
			/// types marked as contracts; other code refers to it as
			/// SCAdventureArchive.SCOneTimeAdventure.
			/// </summary>
			[ProtoContract]
			public class SCOneTimeAdventure
			{

				[ProtoMember(1, IsRequired = true)]
				public System.Int32 nAdventureID = default(System.Int32);//奇遇发生ID

				/// <summary>
				/// nInterval is a UInt64 varint, so large intervals grow up to 10 bytes.
				/// </summary>
				[ProtoMember(2, IsRequired = true)]
				public System.UInt64 nInterval = default(System.UInt64);//间隔时间
			}
		}
		/// <summary>
		/// prototype and nAdventureID are required; the result list is optional and stays null when
		/// empty.
		/// </summary>
		[ProtoContract]
		public class SCAdventureResult
		{
			[ProtoMember(1, IsRequired = true)]
			public System.Int32 prototype = default(System.Int32);

			[ProtoMember(2, IsRequired = true)]
			public System.Int32 nAdventureID = default(System.Int32);

			[ProtoMember(3, IsRequired = false)]
			public System.Collections.Generic.List<System.Int32> nAdventureResultList = null;
			
		}
//---------------------------------------------SApplyGuildCommand命令---------------------------
		[ProtoContract]
		public class SCApplyGuild
		{
			/// <summary>
			/// Both fields are required, so status 0 is still written.
			/// </summary>
			[ProtoMember(1, IsRequired = true)]
        	public System.UInt32 guild_id = default(System.UInt32);
			[ProtoMember(2, IsRequired = true)]
        	public System.UInt32 status = default(System.UInt32);// 0 取消 1 发起
		}
//---------------------------------------------SAvatarHintCommand命令---------------------------
		[ProtoContract]
		public class SCAvatarHint
		{
			/// <summary>
			/// Both flags are optional bools, so when both are false the message encodes to zero
			/// bytes.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Boolean bNewAvatarIcon = default(System.Boolean);
			[ProtoMember(2, IsRequired = false)]
        	public System.Boolean bNewAvatarFrame = default(System.Boolean);
		}
//---------------------------------------------SAvatarInfoCommand命令---------------------------
		[ProtoContract]
		public class SCAvatarInfo
		{
			/// <summary>
			/// Both avatar byte arrays are optional and are read back as null when absent.
			/// </summary>
			[ProtoMember(1, IsRequired = false)]
        	public System.Byte[] arrAvatarIcon = default(System.Byte[]);
			[ProtoMember(2, IsRequired = false)]
        	public System.Byte[] arrAvatarFrame = default(System.Byte[]);
		}
		/// <summary>
		/// Upgrade notice for battle arrays. All three fields are optional, so with two zero ints
		/// and a false levelChanged the encoded message is empty.
		/// </summary>
		[ProtoContract]
		public class SCBattleArrayInfo
		{
			// 阵法升级提示信息
			[ProtoMember(1, IsRequired = false)]
			public System.Int32 battleArrayRank = default(System.Int32); // 阵法数目 类型

			// 阵法战力加成，用于提示给玩家，换算成万分数字，用uint表示，服务器计算
			[ProtoMember(2, IsRequired = false)]
			public Int32 enhanceMultiPower = default(Int32);

			// 是否阵法升级
			[ProtoMember(3, IsRequired = false)]
			public bool levelChanged = default(bool);
		}
}
