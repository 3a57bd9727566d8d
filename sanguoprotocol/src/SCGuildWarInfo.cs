/*
 * Bundles guild-war state into one message: season, player and pairing nodes, building and player
 * state lists, cur_building_id, guild_title, the reader's own state and a GuildWarMasterCmdNode.
 * No member is marked required, so zero numbers and null nested objects are left off the wire, and
 * a reader sees defaults for them.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarInfo
    {
        [ProtoMember(1)]
        public GuildWarGlobalInfo season_info;
        [ProtoMember(2)]
        public BuildingPlayerNode player_info;
        [ProtoMember(3)]
        public GuildWarPairNode pair_info;
        [ProtoMember(4)]
        public List<BuildingStateNode> building_states;
        [ProtoMember(5)]
        public uint cur_building_id;
        [ProtoMember(6)]
        public List<GuildWarPlayerState> player_states;
        [ProtoMember(7)]
        public uint guild_title;
        [ProtoMember(8)]
        public GuildWarPlayerState self_state;
        [ProtoMember(9)]
        public GuildWarMasterCmdNode cmd;
    }
}
