/*
 * Unboxes an EPlayerAssetType and passes it to the typed Read for protobuf-net deserialization.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// A null input reads into the enum's default value rather than unboxing null.
    /// </summary>
    internal static object _182(object a, global::ProtoBuf.ProtoReader b) { if (a != null) { return Read((global::sanguoprotocol.EPlayerAssetType)a, b); } return Read(default(global::sanguoprotocol.EPlayerAssetType), b); }
}
