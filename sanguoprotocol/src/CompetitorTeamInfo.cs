/*
 * Protobuf-net message with uint start and end times, a teamList of CompetitorTeam entries, a
 * separate freeMembers list of CompetitorTeamMember and a fromQuery flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CompetitorTeamInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint startTime;
		
		[global::ProtoBuf.ProtoMember(2)]
		public uint endTime;
		
		[global::ProtoBuf.ProtoMember(3)]
		public List<CompetitorTeam> teamList;
		
		[global::ProtoBuf.ProtoMember(4)]
		public List<CompetitorTeamMember> freeMembers;
		
		/// <summary>
		/// A false fromQuery is left out on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5)]
		public bool fromQuery;
		
	
	}
}
