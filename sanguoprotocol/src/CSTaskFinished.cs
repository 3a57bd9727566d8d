/*
 * Reports a finished story task by required prototype and story ids.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///完成主线剧情完成
	[ProtoContract]
	public class CSTaskFinished
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2,IsRequired = true)]
		public int storyid;			// 剧情ID

	}
}
