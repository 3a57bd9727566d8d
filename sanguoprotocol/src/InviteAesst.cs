/*
 * Protobuf record pairing an inviting player id with an optional list of int states.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class InviteAesst {
        [ProtoMember(1, IsRequired = true)]
        public int iInvitePlayerID = default(int);
        [ProtoMember(2)]
        public List<int> iInviteState;
    }
}
