/*
 * Protobuf reply echoing the account id string with an optional int list that can read back null.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlatformAccountQueryResult {
        [ProtoMember(1, IsRequired = true)]
        public string strAccountID;
        [ProtoMember(2)]
        public List<int> kServerPlayerList;
    }
}
