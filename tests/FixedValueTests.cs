using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// Values the systems keep from the server's game events, sent through MessageDispatcher to the
/// handler each system registered at the start.
/// </summary>
[Collection("Program")]
public class FixedValueTests
{
    [Fact]
    public void OrderTimeIsTheJunlingEventsTime()
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, new GameEvent { eventtype = (int)EGameEvent.GE_JUNLING_LAST_REWARD_TIME, int64param = new List<long> { 1700000000 } });
        MessageDispatcher.Instance().ProcessMsg((int)SSMsgType.GameEvent, kStream.ToArray());

        Assert.Equal(1700000000UL, SYSInfoSystem.Instance().GetOrderTime());
    }
}
