/*
 * Holds a list of integer box_ids under tag 1.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCHolidayGiftBoxInfo
    {
        [ProtoMember(1)]
        public List<int> box_ids;
    }
}
