/*
 * Protobuf round record holding a required round id, stage index and stage end time around an
 * optional list of GuildWarPairNode pairs.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarRoundPairNode {
        [ProtoMember(1, IsRequired = true)]
        public uint round_id = default(uint);
        /// <summary>
        /// An empty pairs list sends nothing and can read back as null.
        /// </summary>
        [ProtoMember(2)]
        public List<GuildWarPairNode> pairs;
        [ProtoMember(3, IsRequired = true)]
        public uint stage_idx = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public uint stage_end_time = default(uint);
    }
}
