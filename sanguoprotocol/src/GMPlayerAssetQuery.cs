/*
 * Protobuf request for one player id plus an optional list of asset type ints.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerAssetQuery {
        [ProtoMember(1, IsRequired = true)]
        public int nPlayerID = default(int);
        [ProtoMember(2)]
        public List<int> kAssetTypeList;
    }
}
