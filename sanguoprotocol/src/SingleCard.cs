/*
 * Protobuf message for one card: id, level, advance and military type ints, a CardAttr list, a
 * OneMagicWeapon, an active flag, jue-xing exp, a school skill and a ValueGroup.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SingleCard
  {
    [ProtoMember(1)]
    public int cardID;
    /// <summary>
    /// Only tag 2 goes on the wire, so renaming caredLevel does not change the encoded bytes.
    /// </summary>
    [ProtoMember(2)]
    public int caredLevel;
    [ProtoMember(3)]
    public int cardAdvLevel;
    [ProtoMember(4)]
    public int cardMiliType;
    [ProtoMember(5)]
    public List<CardAttr> iBaseAtt;
    [ProtoMember(6)]
    public OneMagicWeapon iWeapon;
    [ProtoMember(7)]
    public bool cardActive;
    [ProtoMember(8)]
    public int cardJueXingExp;
    [ProtoMember(9)]
    public int schoolSkillId;
    [ProtoMember(10)]
    public ValueGroup rebelFateTalent;
  }
}
