/*
 * Protobuf reply with a player id, a success flag and an optional list of OneCard entries.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerCardQueryResult {
        [ProtoMember(1, IsRequired = true)]
        public int nPlayerID = default(int);
        /// <summary>
        /// Required, so false is still written rather than left off.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public bool bSuccess = default(bool);
        [ProtoMember(3)]
        public List<OneCard> kCardList;
    }
}
