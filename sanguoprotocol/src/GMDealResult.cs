/*
 * Protobuf message reporting an operation's status for one client, with optional total, left and
 * failed counts.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMDealResult {
        [ProtoMember(1, IsRequired = true)]
        public int nOperationID = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int nClientID = default(int);
        [ProtoMember(3, IsRequired = true)]
        public int nStatus = default(int);
        /// <summary>
        /// Tags 4 to 6 are optional, so a count of 0 is left off the wire and reads back as 0.
        /// </summary>
        [ProtoMember(4)]
        public int nTotal = default(int);
        [ProtoMember(5)]
        public int nLeft = default(int);
        [ProtoMember(6)]
        public int nFailed = default(int);
    }
}
