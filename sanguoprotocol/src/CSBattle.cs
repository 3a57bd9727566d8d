using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSBattle
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int battleType;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int battleValue;
		
		[global::ProtoBuf.ProtoMember(4)]
		public bool autoDecomposeMWeapon;

		// battleType of a rune level fight: the client's EBattleType.EBT_RuneLevel
		public const int CST_LEVEL_FRAGMENT = 22;
		
	
	}
}
