/*
 * Counts of equipment resources: tickets plus three sizes each of stone and wood, as seven
 * optional ints; zero counts are left off the wire.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///装备系统资源信息
	[ProtoContract]
	public class EquipmentResourceAsset
	{
		[ProtoMember(1)]
		public int Ticket;		//券数量

		[ProtoMember(2)]
		public int Stone;		//大石材数量

		[ProtoMember(3)]
		public int StoneMid;		//中石材数量

		[ProtoMember(4)]
		public int StoneSuper;		//超大石材数量

		[ProtoMember(5)]
		public int Wood;		//大木纹数量

		[ProtoMember(6)]
		public int WoodMid;		//中木纹数量

		[ProtoMember(7)]
		public int WoodSuper;		//超大木纹数量

	}
}
