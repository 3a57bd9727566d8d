/*
 * Protobuf-net messages for building contests and card accreditation. BuildingStateNode describes
 * a building with two guild slots (a and b) and embeds a BuildingConquereState. BuildingPlayerNode
 * and BuildingBattlePairNode carry per-player and per-pairing records that refer to players by
 * uint ids. The Accredit types pair a map_id with a card_guid. Every member of
 * AccreditCardRequestNode, AccreditCardNode and AccreditMapNode is IsRequired, so zeros are still
 * written for them.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class BuildingPlayerNode
	{
		[ProtoMember(1)]
		public uint player_id { get; set; }
		[ProtoMember(2)]
		public string player_name { get; set; }
		[ProtoMember(3)]
		public uint avatar_id { get; set; }
		[ProtoMember(4)]
		public uint guild_id { get; set; }
		[ProtoMember(5)]
		public uint guild_title { get; set; }
		[ProtoMember(6)]
		public uint win_count { get; set; }
		[ProtoMember(7)]
		public uint battle_count { get; set; }
		[ProtoMember(8)]
		public uint tired_layer { get; set; }
		[ProtoMember(9)]
		public uint fighting { get; set; }
		[ProtoMember(10)]
		public uint buy_battle_count { get; set; }
		[ProtoMember(11)]
		public uint round_contribution { get; set; }
		[ProtoMember(12)]
		public SelfAvatar avatarInfo { get; set; }
	}
	[ProtoContract]
	public class BuildingConquereState
	{
		[ProtoMember(1)]
		public uint building_id { get; set; }
		[ProtoMember(2)]
		public uint conquere_player_count { get; set; }
		/// <summary>
		/// left_length and total_length are separate uints, and nothing here keeps left_length at
		/// or below total_length.
		/// </summary>
		[ProtoMember(3)]
		public uint left_length { get; set; }
		[ProtoMember(4)]
		public uint speed { get; set; }
		[ProtoMember(5)]
		public uint total_length { get; set; }
	}
	[ProtoContract]
	public class BuildingStateNode
	{
		[ProtoMember(1)]
		public uint building_id { get; set; }
		[ProtoMember(2)]
		public uint building_state { get; set; }
		[ProtoMember(3)]
		public uint building_state_left_time { get; set; }
		[ProtoMember(4)]
		public uint guild_id_a { get; set; }
		[ProtoMember(5)]
		public uint player_count_a { get; set; }
		[ProtoMember(6)]
		public uint guild_id_b { get; set; }
		[ProtoMember(7)]
		public uint player_count_b { get; set; }
		[ProtoMember(8)]
		public uint owner_guild_id { get; set; }
		/// <summary>
		/// conquere_info is a nested message and is null after reading when the sender left it out.
		/// </summary>
		[ProtoMember(9)]
		public BuildingConquereState conquere_info { get; set; }
	}
	[ProtoContract]
	public class BuildingBattlePairNode
	{
		[ProtoMember(1)]
		public uint player_id_A { get; set; }
		[ProtoMember(2)]
		public uint player_id_B { get; set; }
		/// <summary>
		/// A zero winner_id is omitted on the wire and reads back as 0, so it cannot be told apart
		/// from an unset one.
		/// </summary>
		[ProtoMember(3)]
		public uint winner_id { get; set; }
		[ProtoMember(4)]
		public uint left_time { get; set; }
		[ProtoMember(5)]
		public string battle_id { get; set; }
	}
	[ProtoContract]
	public class AccreditCardRequestNode
	{
		/// <summary>
		/// IsRequired writes map_id and card_guid even when they are zero, so a receiver sees both
		/// fields in every encoded request.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public uint map_id { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public uint card_guid { get; set; }
	}
	[ProtoContract]
	public class AccreditCardNode
	{
		[ProtoMember(1, IsRequired = true)]
		public uint map_id { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public uint card_guid { get; set; }
		[ProtoMember(3, IsRequired = true)]
		public uint card_id { get; set; }
		[ProtoMember(4, IsRequired = true)]
		public uint event_id { get; set; }
	}
	[ProtoContract]
	public class AccreditMapNode
	{
		[ProtoMember(1, IsRequired = true)]
		public uint map_id { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public uint event_count { get; set; }
	}
	[ProtoContract]
	public class AccreditBatchRewardUnit
	{
		[ProtoMember(1)]
		public uint res_type { get; set; }
		[ProtoMember(2)]
		public uint count { get; set; }
	}
}
