/*
 * Wraps a list of SCLunaCardData entries, with one length-prefixed record per tag-1 element.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCLunaCardAsset
    {
        [ProtoMember(1)]
        public List<SCLunaCardData> kLunaCardDatas;
    }
}
