/*
 * Declares a building's state as protobuf fields. Fields 1 to 8 are unsigned values: an id, a
 * state, a remaining time, two sides a and b each with a room id and player count, and an owner
 * room id. Field 9 is a nested conquest-progress message. The serializer writes the nested message
 * as a length-prefixed sub-item and, when reading, merges into any conquere_info already present.
 */
using System;
using ProtoBuf;

namespace sanguoprotocol
{
	[ProtoContract(Name = "GlobalWarBuildingStateNode")]
	[Serializable]
	public class GlobalWarBuildingStateNode : IExtensible
	{
		/// <summary>
		/// Fields 1 to 8 are all marked required, yet the serializer omits any of them whose value
		/// is zero, so zero and absent cannot be told apart on the wire.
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

		[ProtoMember(2, IsRequired = true, Name = "building_state", DataFormat = DataFormat.TwosComplement)]
		public uint building_state
		{
			get
			{
				return this._building_state;
			}
			set
			{
				this._building_state = value;
			}
		}

		[ProtoMember(3, IsRequired = true, Name = "building_state_left_time", DataFormat = DataFormat.TwosComplement)]
		public uint building_state_left_time
		{
			get
			{
				return this._building_state_left_time;
			}
			set
			{
				this._building_state_left_time = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "room_id_a", DataFormat = DataFormat.TwosComplement)]
		public uint room_id_a
		{
			get
			{
				return this._room_id_a;
			}
			set
			{
				this._room_id_a = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "player_count_a", DataFormat = DataFormat.TwosComplement)]
		public uint player_count_a
		{
			get
			{
				return this._player_count_a;
			}
			set
			{
				this._player_count_a = value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = "room_id_b", DataFormat = DataFormat.TwosComplement)]
		public uint room_id_b
		{
			get
			{
				return this._room_id_b;
			}
			set
			{
				this._room_id_b = value;
			}
		}

		[ProtoMember(7, IsRequired = true, Name = "player_count_b", DataFormat = DataFormat.TwosComplement)]
		public uint player_count_b
		{
			get
			{
				return this._player_count_b;
			}
			set
			{
				this._player_count_b = value;
			}
		}

		[ProtoMember(8, IsRequired = true, Name = "owner_room_id", DataFormat = DataFormat.TwosComplement)]
		public uint owner_room_id
		{
			get
			{
				return this._owner_room_id;
			}
			set
			{
				this._owner_room_id = value;
			}
		}

		/// <summary>
		/// DataFormat.Default on a class-typed member means the value travels as a length-delimited
		/// nested message.
		/// </summary>
		[ProtoMember(9, IsRequired = true, Name = "conquere_info", DataFormat = DataFormat.Default)]
		public sanguoprotocol.GlobalWarBuildingConquereState conquere_info
		{
			get
			{
				return this._conquere_info;
			}
			set
			{
				this._conquere_info = value;
			}
		}

		/// <summary>
		/// The extension object is held in _extension and handed to the library by reference.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extension, createIfMissing);
		}

		private uint _building_id;

		private uint _building_state;

		private uint _building_state_left_time;

		private uint _room_id_a;

		private uint _player_count_a;

		private uint _room_id_b;

		private uint _player_count_b;

		private uint _owner_room_id;

		/// <summary>
		/// Starts as null, and the writer emits no field 9 while it stays null.
		/// </summary>
		private sanguoprotocol.GlobalWarBuildingConquereState _conquere_info;

		private IExtension _extension;
	}
}
