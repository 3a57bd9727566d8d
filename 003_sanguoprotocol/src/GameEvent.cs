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

	}
}
