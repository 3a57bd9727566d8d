/*
 * Request finishing a tech cooldown; nType selects which tech kind.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///科技cd完成

	[ProtoContract]
	public class CSTechClean
	{
		[ProtoMember(1,IsRequired = true)]
		public int nType;		// 0 兵种科技cd, 1 帮派科技

	}
}
