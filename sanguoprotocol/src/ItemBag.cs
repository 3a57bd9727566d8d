/*
 * Protobuf bag holding a bag type int and a list of Item entries.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class ItemBag {
        [ProtoMember(1)]
        public int iBagType = default(int);
        [ProtoMember(2)]
        public List<Item> kItems;
    }
}
