#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using System;
using System.Collections.Generic;
namespace sanguoprotocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RuneLevelInfo")]
    public sealed partial class RuneLevelInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Every class here is a plain holder: each property reads and writes its own backing field
        /// with no checks, so any int, including negatives, is stored as given.
        /// </summary>
        private int _iCurLevel;
        /// <summary>
        /// DataFormat.TwosComplement encodes the int as a plain varint rather than zigzag, so -1
        /// takes ten bytes on the wire. DefaultValue(0) with IsRequired = false marks 0 as the
        /// field's implicit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iCurLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iCurLevel
        {
            get { return _iCurLevel; }
            set { _iCurLevel = value; }
        }
        private int _iMaxLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iMaxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iMaxLevel
        {
            get { return _iMaxLevel; }
            set { _iMaxLevel = value; }
        }
        private int _iResetCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iResetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iResetCount
        {
            get { return _iResetCount; }
            set { _iResetCount = value; }
        }
        private int _iFailCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iFailCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iFailCount
        {
            get { return _iFailCount; }
            set { _iFailCount = value; }
        }
        private int _iSeasonEndTime;
        /// <summary>
        /// iSeasonEndTime is a signed int, read with ReadInt32 and written with WriteInt32. A value
        /// of 0 is never sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iSeasonEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iSeasonEndTime
        {
            get { return _iSeasonEndTime; }
            set { _iSeasonEndTime = value; }
        }
        /// <summary>
        /// Holds extension data for this message and stays null until GetExtensionObject is asked
        /// to create it.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// The backing field is passed by ref so that Extensible.GetExtensionObject can store a
        /// newly created extension object in it when createIfMissing is true. With false and
        /// nothing stored, the result is null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RuneLevelShowInfo")]
    public sealed partial class RuneLevelShowInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as an empty list, so a fresh object reads into it and writes nothing for field 1.
        /// The setter also accepts null: the writer then skips the field, and the reader allocates
        /// a new list on the next field 1.
        /// </summary>
        private global::System.Collections.Generic.List<int> _kLevels = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"kLevels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> kLevels
        {
            get { return _kLevels; }
            set { _kLevels = value; }
        }

        /// <summary>
        /// kShowCards is kept separately from kLevels. The two lists share no length or index rule
        /// in this code.
        /// </summary>
        private global::System.Collections.Generic.List<int> _kShowCards = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"kShowCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> kShowCards
        {
            get { return _kShowCards; }
            set { _kShowCards = value; }
        }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RuneLevelBattleInfo")]
    public sealed partial class RuneLevelBattleInfo : global::ProtoBuf.IExtensible
    {

        private int _iType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        private int _iLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }
        private int _iParam;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iParam
        {
            get { return _iParam; }
            set { _iParam = value; }
        }
        private int _iZhanli;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iZhanli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iZhanli
        {
            get { return _iZhanli; }
            set { _iZhanli = value; }
        }
        /// <summary>
        /// The backing field starts null although DefaultValue says "". The writers test for null,
        /// so a fresh object omits strName, while an assigned "" is sent as an empty string.
        /// </summary>
        private string _strName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        /// <summary>
        /// kTroopInfo starts null, so field 6 is left out of the output until a PVPRegister is
        /// assigned.
        /// </summary>
        private PVPRegister _kTroopInfo = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"kTroopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PVPRegister kTroopInfo
        {
            get { return _kTroopInfo; }
            set { _kTroopInfo = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBattleInfo")]
    public sealed partial class ArenaBattleInfo : global::ProtoBuf.IExtensible
    {

        private int _iType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        private int _iParam;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iParam
        {
            get { return _iParam; }
            set { _iParam = value; }
        }
        private int _iZhanli;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iZhanli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iZhanli
        {
            get { return _iZhanli; }
            set { _iZhanli = value; }
        }
        private int _iArenaLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iArenaLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iArenaLevel
        {
            get { return _iArenaLevel; }
            set { _iArenaLevel = value; }
        }
        private string _strName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        /// <summary>
        /// iCardID and iCardAdvLevel are two independent lists. Both start empty and both accept
        /// packed or unpacked input when read.
        /// </summary>
        private global::System.Collections.Generic.List<int> _iCardID = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name = @"iCardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> iCardID
        {
            get { return _iCardID; }
            set { _iCardID = value; }
        }

        private global::System.Collections.Generic.List<int> _iCardAdvLevel = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name = @"iCardAdvLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> iCardAdvLevel
        {
            get { return _iCardAdvLevel; }
            set { _iCardAdvLevel = value; }
        }

        /// <summary>
        /// Holds OneCard sub-messages for field 8. Each element read from the wire is a new OneCard
        /// appended at the end.
        /// </summary>
        private global::System.Collections.Generic.List<OneCard> _kTroopInfo = new global::System.Collections.Generic.List<OneCard>();
        [global::ProtoBuf.ProtoMember(8, Name = @"kTroopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OneCard> kTroopInfo
        {
            get { return _kTroopInfo; }
            set { _kTroopInfo = value; }
        }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaTotalRankData")]
    public sealed partial class ArenaTotalRankData : global::ProtoBuf.IExtensible
    {

        private int _iZhanli;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iZhanli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iZhanli
        {
            get { return _iZhanli; }
            set { _iZhanli = value; }
        }
        private int _iTotalValue;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iTotalValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iTotalValue
        {
            get { return _iTotalValue; }
            set { _iTotalValue = value; }
        }
        private string _strName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"strName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string strName
        {
            get { return _strName; }
            set { _strName = value; }
        }
        private string _guildName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        /// <summary>
        /// The initializer gives 0, which equals both DefaultValue(default(int)) and the writer's
        /// skip test. A playerID of 0 therefore never appears on the wire.
        /// </summary>
        private int _playerID = default;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        private int _avatarID = default;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"avatarID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int avatarID
        {
            get { return _avatarID; }
            set { _avatarID = value; }
        }
        /// <summary>
        /// avatarInfo starts null. When field 7 arrives, the reader passes the current value into
        /// the nested SelfAvatar Read, so repeated field 7 records merge into one object.
        /// </summary>
        private SelfAvatar _avatarInfo = default;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"avatarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(SelfAvatar))]
        public SelfAvatar avatarInfo
        {
            get { return _avatarInfo; }
            set { _avatarInfo = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaTotalRank")]
    public sealed partial class ArenaTotalRank : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The rank list starts empty. Reading appends each decoded entry in wire order, and
        /// reading into an object that already has entries keeps them ahead of the new ones.
        /// </summary>
        private global::System.Collections.Generic.List<ArenaTotalRankData> _kTotalRank = new global::System.Collections.Generic.List<ArenaTotalRankData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"kTotalRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArenaTotalRankData> kTotalRank
        {
            get { return _kTotalRank; }
            set { _kTotalRank = value; }
        }

        /// <summary>
        /// iMyRank is written even when it is 0, unlike most int fields in these classes.
        /// </summary>
        private int _iMyRank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iMyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int iMyRank
        {
            get { return _iMyRank; }
            set { _iMyRank = value; }
        }
        /// <summary>
        /// iCloseTime is unsigned. It is read with ReadUInt32 and written with WriteUInt32 as a
        /// plain varint, and is omitted when 0.
        /// </summary>
        private uint _iCloseTime = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"iCloseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint iCloseTime
        {
            get { return _iCloseTime; }
            set { _iCloseTime = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
