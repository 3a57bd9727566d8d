/*
 * Batches a list of game events alongside a list of long values.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class GameEvents
	{
		[ProtoMember(1)]
		public List<long> int64param;

		[ProtoMember(2)]
		public List<GameEvent> items;

	}
}
