/// <summary>
/// Enum with a single member, PROTO_INDEX_REQUEST, valued zero.
/// </summary>
public enum ProtoIndexDefine
{
    PROTO_INDEX_REQUEST,
}
