/*
 * Protobuf reply addressed to a destination client, with the same intparam and strparam lists as
 * GMClientUpdateRequest but at tags 2 and 3 rather than 4 and 5.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMServerUpdateResult {
        [ProtoMember(1, IsRequired = true)]
        public int destClient = default(int);
        [ProtoMember(2)]
        public List<int> intparam;
        [ProtoMember(3)]
        public List<string> strparam;
    }
}
