/*
 * Protobuf message for one equipment item: a table id and a float X/Y position, serialized under
 * tags 1 to 3.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	/// <summary>
	/// 装备（红武器）
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TroopEquip 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public int nCsvId;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public float fPosX;
		[global::ProtoBuf.ProtoMemberAttribute(3)]
		public float fPosY;
		
	}
}
