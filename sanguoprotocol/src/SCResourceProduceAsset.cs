/*
 * Resource production state: required int counters and long values, then an optional list of
 * ResUnit, iRefreshCount and a list of ResTask. Tags jump from 5 to 9, so any new member needs a
 * number clear of those in use. ResUnit is nested here, but ResTask is not.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCResourceProduceAsset
    {
        [ProtoMember(1, IsRequired=true)]
        public int prototype;
        [ProtoMember(2, IsRequired=true)]
        public int successcount;
        [ProtoMember(3, IsRequired=true)]
        public long lastsuccesstime;
        [ProtoMember(4, IsRequired=true)]
        public long lastplundertime;
        [ProtoMember(5, IsRequired=true)]
        public long lastlosttime;
        [ProtoMember(9)]
        public List<ResUnit> arrUnit;
        [ProtoMember(10)]
        public int iRefreshCount;
        [ProtoMember(11)]
        public List<ResTask> arrTask;
        /// <summary>
        /// Nested contract for one unit. All five members are required, and bValid is an int rather
        /// than a bool.
        /// </summary>
        [ProtoContract]
        public class ResUnit
        {
            [ProtoMember(1, IsRequired=true)]
            public int bValid;
            [ProtoMember(2, IsRequired=true)]
            public int leftRes;
            [ProtoMember(3, IsRequired=true)]
            public long harvesttime;
            [ProtoMember(4, IsRequired=true)]
            public int iLevel;
            [ProtoMember(5, IsRequired=true)]
            public int iEventFlag;
        }
    }
}
