/*
 * Protobuf wrapper holding one list of JigsawItem entries.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class JigsawInfo {
        [ProtoMember(1)]
        public List<JigsawItem> items;
    }
}
