/*
 * Sets an attribute on a resource point by prototype, attribute index and card guid; all three
 * ints are required.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///设置资源点属性

	[ProtoContract]
	public class CSSetResUnitAttribute
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2,IsRequired = true)]
		public int attrtindex;

		[ProtoMember(3,IsRequired = true)]
		public int cardguid;

	}
}
