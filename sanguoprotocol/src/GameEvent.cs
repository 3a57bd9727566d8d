using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	/// <summary>
	/// Typed parameter lists of the event; each one can be empty.
	/// </summary>
	[ProtoContract]
	public class GameEvent
	{
		[ProtoMember(1)]
		public int eventtype;

		[ProtoMember(2)]
		public List<int> intparam;

		[ProtoMember(3)]
		public List<string> strparam;

		[ProtoMember(4)]
		public List<long> int64param;

		[ProtoMember(5)]
		public List<uint> uintparam;

		[ProtoMember(6)]
		public List<ulong> uint64param;

		/// <summary>
		/// Each entry in bytesparam is one length-delimited field on the wire.
		/// </summary>
		[ProtoMember(7)]
		public List<byte[]> bytesparam;

		// eventtype of a CS_RUNE_EVENT request
		public const int runeGetTarget = 1;
		public const int runeRepeal = 2;
		public const int runeReset = 3;

		// Server events the shop waits for: EGameEvent's GE_ShopGameGoods and GE_CASHGIFTBAG
		public const int Ev_RecvBuyReq = 23;
		public const int Ev_RecvBuyCashGiftBag = 132;
	}
}
