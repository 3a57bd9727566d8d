/*
 * Protobuf-net message types for activity data. ActivityAsset and AccumulationActivityAsset each
 * wrap a list of per-player records, and ActivityInfo wraps a list of ActivityInfoData entries.
 * Members marked IsRequired are written even when they hold zero. Other members are omitted when
 * they hold their default value.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class ActivityPlayerData
	{
		[ProtoMember(1, IsRequired = true)]
		public int iID { get; set; }
		/// <summary>
		/// The long timestamp is varint-encoded, and IsRequired keeps a zero start time in the
		/// encoded bytes instead of dropping it.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public long iStartTime { get; set; }
		[ProtoMember(3)]
		public List<int> iParam { get; set; }
	}
	[ProtoContract]
	public class ActivityAsset
	{
		/// <summary>
		/// If no entries are sent, protobuf-net leaves this property null rather than an empty
		/// list, because it has no initializer.
		/// </summary>
		[ProtoMember(1)]
		public List<ActivityPlayerData> kActivityAsset { get; set; }
	}
	[ProtoContract]
	public class AccumulationActivityPlayerData
	{
		[ProtoMember(1, IsRequired = true)]
		public int iActivityId { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public int iAccumulationAmount { get; set; }
		[ProtoMember(3, IsRequired = true)]
		public int iRewardedTimes { get; set; }
		[ProtoMember(4, IsRequired = true)]
		public int byteStepRewardedFlag { get; set; }
	}
	[ProtoContract]
	public class AccumulationActivityAsset
	{
		[ProtoMember(1)]
		public List<AccumulationActivityPlayerData> kAccumulationActivityAsset { get; set; }
	}
	[ProtoContract]
	public class ActivityInfoData
	{
		[ProtoMember(1, IsRequired = true)]
		public int iID { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public int iType { get; set; }
		[ProtoMember(3, IsRequired = true)]
		public long iStartTime { get; set; }
		[ProtoMember(4, IsRequired = true)]
		public long iCloseTime { get; set; }
		/// <summary>
		/// Because of IsRequired, an empty array is still written as a zero-length field. The bytes
		/// are carried as they are and are not parsed by this class.
		/// </summary>
		[ProtoMember(5, IsRequired = true)]
		public byte[] exBuffer { get; set; }
		[ProtoMember(6)]
		public long inextopentime { get; set; }
		[ProtoMember(7)]
		public long inextclosetime { get; set; }
		[ProtoMember(8)]
		public bool bNeccessary { get; set; }
	}
	[ProtoContract]
	public class ActivityInfo
	{
		[ProtoMember(1)]
		public List<ActivityInfoData> kActivityInfo { get; set; }
	}
}
