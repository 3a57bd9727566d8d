/*
 * Protobuf reply for one player id with a list of nested records, each giving a server id, an
 * action type string, diamonds used, got and remaining, and a time.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerDiamondQueryResult {
        [ProtoMember(1, IsRequired = true)]
        public int nPlayerID = default(int);
        [ProtoMember(2)]
        public List<GMOnePlayerDiamondQueryResult> kResultList;

        /// <summary>
        /// Every field of each entry is required, so zero amounts are still written.
        /// </summary>
        [ProtoContract]
        public class GMOnePlayerDiamondQueryResult {
            [ProtoMember(1, IsRequired = true)]
            public int nServerID = default(int);
            [ProtoMember(2, IsRequired = true)]
            public string strActionType;
            [ProtoMember(3, IsRequired = true)]
            public int nUseDiamond = default(int);
            [ProtoMember(4, IsRequired = true)]
            public int nGotDiamond = default(int);
            [ProtoMember(5, IsRequired = true)]
            public int nRemainDiamond = default(int);
            /// <summary>
            /// The only ulong in the entry, so it holds values past the 32-bit range the int fields
            /// are limited to.
            /// </summary>
            [ProtoMember(6, IsRequired = true)]
            public ulong nTime = default(ulong);
        }
    }
}
