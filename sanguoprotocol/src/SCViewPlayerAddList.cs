/*
 * Protobuf message wrapping a single list, changedlist, of RemotePlayerInfo entries.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace sanguoprotocol
{
  [ProtoContract]
  public class SCViewPlayerAddList
  {
    [ProtoMember(1)]
    public List<RemotePlayerInfo> changedlist;
  }
}
