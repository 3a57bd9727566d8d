/*
 * Request whose only field is a list of simple troop entries.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///设定简易信息
	[ProtoContract]
	public class CSSetSimpleTroop
	{
		[ProtoMember(1)]
		public List<SimpleTroop> kSimpleTroops;		// 部队的信息

	}
}
