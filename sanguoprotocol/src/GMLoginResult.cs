/*
 * Protobuf login reply carrying a result code, an int and a string signature, a charSet count, and
 * optional index and permission lists.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMLoginResult {
        [ProtoMember(1, IsRequired = true)]
        public int result = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int dsignature = default(int);
        [ProtoMember(3, IsRequired = true)]
        public string signature;
        [ProtoMember(4, IsRequired = true)]
        public int charSetCount = default(int);
        /// <summary>
        /// Repeated field; an empty list sends no entries and can read back as null.
        /// </summary>
        [ProtoMember(5)]
        public List<int> isignatureIndex;
        [ProtoMember(6)]
        public List<string> permission;
    }
}
