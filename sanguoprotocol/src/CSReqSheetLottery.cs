/*
 * Request with one optional activity id; a zero id is left off the wire.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///将领搅拌器
	[ProtoContract]	
	public class CSReqSheetLottery 
	{
		[ProtoMember(1)]
		public int activity_id;			//activity_id =1,101

	}
}
