/*
 * Protobuf reply for one player id holding a list of nested GMOnePlayerAsset entries, each an
 * asset type with an int and a string value.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerAssetQueryResult {
        [ProtoMember(1, IsRequired = true)]
        public int nPlayerID = default(int);
        [ProtoMember(2)]
        public List<GMOnePlayerAsset> kPlayerAssetList;

        /// <summary>
        /// Each list entry is written as an embedded message, and its tags 1 to 3 are separate from
        /// the outer class's tags.
        /// </summary>
        [ProtoContract]
        public class GMOnePlayerAsset {
            [ProtoMember(1, IsRequired = true)]
            public int ePlayerAssetType = default(int);
            [ProtoMember(2, IsRequired = true)]
            public int nValue = default(int);
            [ProtoMember(3, IsRequired = true)]
            public string strValue;
        }
    }
}
