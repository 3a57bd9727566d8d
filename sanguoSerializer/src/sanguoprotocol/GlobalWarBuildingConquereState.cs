/*
 * Declares the protobuf contract for a building's conquest progress: five unsigned counters in
 * fields 1 to 5, each encoded as a plain varint. The serializer's writer emits only non-zero
 * counters, so a decoded object has zero wherever a counter was not sent. The class implements
 * IExtensible, which lets the protobuf library attach an extension object.
 */
using System;
using ProtoBuf;

namespace sanguoprotocol
{
	[ProtoContract(Name = "GlobalWarBuildingConquereState")]
	[Serializable]
	public class GlobalWarBuildingConquereState : IExtensible
	{
		/// <summary>
		/// TwosComplement on a uint means an ordinary varint with no zigzag step; for example,
		/// building_id 5 encodes as the single byte 0x05.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "building_id", DataFormat = DataFormat.TwosComplement)]
		public uint building_id
		{
			get
			{
				return this._building_id;
			}
			set
			{
				this._building_id = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "conquere_player_count", DataFormat = DataFormat.TwosComplement)]
		public uint conquere_player_count
		{
			get
			{
				return this._conquere_player_count;
			}
			set
			{
				this._conquere_player_count = value;
			}
		}

		[ProtoMember(3, IsRequired = true, Name = "left_length", DataFormat = DataFormat.TwosComplement)]
		public uint left_length
		{
			get
			{
				return this._left_length;
			}
			set
			{
				this._left_length = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "speed", DataFormat = DataFormat.TwosComplement)]
		public uint speed
		{
			get
			{
				return this._speed;
			}
			set
			{
				this._speed = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "total_length", DataFormat = DataFormat.TwosComplement)]
		public uint total_length
		{
			get
			{
				return this._total_length;
			}
			set
			{
				this._total_length = value;
			}
		}

		/// <summary>
		/// Passes the backing field by reference, so the library can create the extension object
		/// and store it in _extension when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extension, createIfMissing);
		}

		private uint _building_id;

		private uint _conquere_player_count;

		private uint _left_length;

		private uint _speed;

		private uint _total_length;

		private IExtension _extension;
	}
}
