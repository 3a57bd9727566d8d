/*
 * One leaderboard row: rank, player and guild details, a long score, generic int and string
 * params, a SelfAvatar, a GlobalPlayer team list and a uint recordTime. No member uses tag 5, so
 * the numbering goes from 4 to 6.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCTopItem
    {
        [ProtoMember(1)]
        public int rank;
        [ProtoMember(2)]
        public int playerID;
        [ProtoMember(3)]
        public string playername;
        [ProtoMember(4)]
        public long score;
        [ProtoMember(6)]
        public int param1;
        [ProtoMember(7)]
        public int avatarID;
        [ProtoMember(8)]
        public string guildName;
        [ProtoMember(9)]
        public int serverID;
        [ProtoMember(10)]
        public int param2;
        [ProtoMember(11)]
        public string desc;
        [ProtoMember(12)]
        public SelfAvatar avatarInfo;
        /// <summary>
        /// Holds the team members as a list; a null or empty list writes nothing.
        /// </summary>
        [ProtoMember(13)]
        public List<GlobalPlayer> kTeamPlayer;
        [ProtoMember(14)]
        public uint recordTime;
        [ProtoMember(15)]
        public string sparam1;
        [ProtoMember(16)]
        public string sparam2;
    }
}
