/*
 * Starts PvP by a record id carried under tag 2.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///PVP对战开始

	[ProtoContract]
	public class CSStartPvP
	{
		[ProtoMember(2,IsRequired = true)]
		public int nid;		//Record ID

	}
}
