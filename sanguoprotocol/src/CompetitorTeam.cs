/*
 * Protobuf-net message for one team, made of teamID, teamName and a list of CompetitorTeamMember
 * entries, all optional.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CompetitorTeam
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int teamID;
		
		[global::ProtoBuf.ProtoMember(2)]
		public string teamName;
		
		[global::ProtoBuf.ProtoMember(3)]
		public List<CompetitorTeamMember> members;
		
	
	}
}
