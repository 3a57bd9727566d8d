/*
 * Protobuf request naming a destination server and a source client, with a signature and optional
 * int and string parameter lists.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMClientUpdateRequest {
        [ProtoMember(1, IsRequired = true)]
        public int destServer = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int srcClient = default(int);
        [ProtoMember(3, IsRequired = true)]
        public string signature;
        /// <summary>
        /// Either list is sent as nothing when empty, so a reader can get it back as null.
        /// </summary>
        [ProtoMember(4)]
        public List<int> intparam;
        [ProtoMember(5)]
        public List<string> strparam;
    }
}
