/*
 * Adventure setup message holding a required prototype and a list of nested OneTimeAdventure
 * entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCTimeAdventureInit
    {
        [ProtoMember(1, IsRequired=true)]
        public int prototype;
        [ProtoMember(2)]
        public List<OneTimeAdventure> kOneTimeAdventureList;
        /// <summary>
        /// Each entry holds a required int nAdventureID and a ulong nInterval, both written as
        /// varints even when zero.
        /// </summary>
        [ProtoContract]
        public class OneTimeAdventure
        {
            [ProtoMember(1, IsRequired=true)]
            public int nAdventureID;
            [ProtoMember(2, IsRequired=true)]
            public ulong nInterval;
        }
    }
}
