/*
 * Protobuf message describing one skill with nine required fields: id, type, range and life-round
 * ints, and float values for needed moral, speed, base cure, base damage and force effect.
 */
using ProtoBuf;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SkillDesc
  {
    [ProtoMember(1, IsRequired=true)]
    public int id;
    /// <summary>
    /// Required floats are written even at 0.0, so receivers always get an explicit value.
    /// </summary>
    [ProtoMember(2, IsRequired=true)]
    public float fNeedMoral;
    [ProtoMember(3, IsRequired=true)]
    public int nType;
    [ProtoMember(4, IsRequired=true)]
    public int nRange;
    [ProtoMember(5, IsRequired=true)]
    public int nLifeRound;
    [ProtoMember(6, IsRequired=true)]
    public float fSpeed;
    [ProtoMember(7, IsRequired=true)]
    public float fBaseCureValue;
    [ProtoMember(8, IsRequired=true)]
    public float fBaseDamageValue;
    [ProtoMember(9, IsRequired=true)]
    public float fForceEffect;
  }
}
