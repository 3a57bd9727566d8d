/*
 * Request carrying one required signature string for a GM tool connection.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///获取GM工具连接账户的渠道、账户信息
	[ProtoContract]
	public class GameConnectGMRequest
	{
		[ProtoMember(1,IsRequired = true)]
		public string signature;		// Token加密后的信息

	}
}
