using System.Collections.Generic;
using sanguoprotocol;

/// <summary>
/// One chat channel as the chat screen lists it: a public channel has channelID 0, a private one
/// the friend's player id and that friend's data.
/// </summary>
public class ChatRecords
{
    public int channelType;
    public int channelID;
    public string channelName;
    public bool beRead;
    public int nSort;
    public List<ChatMessage> msgList;
    public FriendData kFriendData;
}
