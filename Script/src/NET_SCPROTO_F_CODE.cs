public class NET_SCPROTO_F_CODE
{
    /// <summary>
    /// Message numbers of the remote player views.
    /// </summary>
    public enum MSG : ushort
    {
        S2C_CLIEND_REMOTEPLAYER_INFO = (ushort)ProtocolType.SC_REMOTEPLAYER_DETAILEDINFO,
    }
}
