/*
 * Protobuf item with a guid, an iCsvId, a list of ValueGroupInfo attributes and a lock flag, all
 * optional.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class Item {
        [ProtoMember(1)]
        public int iGuid = default(int);
        [ProtoMember(2)]
        public int iCsvId = default(int);
        [ProtoMember(3)]
        public List<ValueGroupInfo> kAttr;
        /// <summary>
        /// Optional, so false is left off the wire and reads back as false.
        /// </summary>
        [ProtoMember(4)]
        public bool bLocked = default(bool);
    }
}
