/*
 * Describes an arranged room: its id, red and blue players, a viewer list and battle info, all
 * optional on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///约定房间信息
	[ProtoContract]
	public class DateRoom
	{
		[ProtoMember(1)]
		public int iRoomId;

		[ProtoMember(2)]
		public GlobalPlayer kRed;

		[ProtoMember(3)]
		public GlobalPlayer kBlue;

		[ProtoMember(4)]
		public List<GlobalPlayer> kViewer;

		[ProtoMember(5)]
		public BattleInfo kBattleInfo;

	}
}
