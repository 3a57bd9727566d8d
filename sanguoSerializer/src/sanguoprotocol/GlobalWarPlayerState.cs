/*
 * Describes one player's state in the global war as protobuf fields 1 to 15: fourteen scalar
 * members plus one repeated list of path nodes. Apart from player_name (a string, field 10) and
 * path_nodes (field 9), every member is an unsigned varint that the serializer omits when zero.
 * The list starts out empty rather than null, and reading into an existing object appends decoded
 * nodes to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[ProtoContract(Name = "GlobalWarPlayerState")]
	[Serializable]
	public class GlobalWarPlayerState : IExtensible
	{
		/// <summary>
		/// IsRequired is set on every member except path_nodes. The serializer, however, still
		/// omits zero values, so a freshly decoded object holds 0 for any number that was not sent.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "player_id", DataFormat = DataFormat.TwosComplement)]
		public uint player_id
		{
			get
			{
				return this._player_id;
			}
			set
			{
				this._player_id = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "from_building_id", DataFormat = DataFormat.TwosComplement)]
		public uint from_building_id
		{
			get
			{
				return this._from_building_id;
			}
			set
			{
				this._from_building_id = value;
			}
		}

		[ProtoMember(3, IsRequired = true, Name = "to_building_id", DataFormat = DataFormat.TwosComplement)]
		public uint to_building_id
		{
			get
			{
				return this._to_building_id;
			}
			set
			{
				this._to_building_id = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "state", DataFormat = DataFormat.TwosComplement)]
		public uint state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "state_left_time", DataFormat = DataFormat.TwosComplement)]
		public uint state_left_time
		{
			get
			{
				return this._state_left_time;
			}
			set
			{
				this._state_left_time = value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
		public uint room_id
		{
			get
			{
				return this._room_id;
			}
			set
			{
				this._room_id = value;
			}
		}

		[ProtoMember(7, IsRequired = true, Name = "target_id", DataFormat = DataFormat.TwosComplement)]
		public uint target_id
		{
			get
			{
				return this._target_id;
			}
			set
			{
				this._target_id = value;
			}
		}

		[ProtoMember(8, IsRequired = true, Name = "tired_layer", DataFormat = DataFormat.TwosComplement)]
		public uint tired_layer
		{
			get
			{
				return this._tired_layer;
			}
			set
			{
				this._tired_layer = value;
			}
		}

		/// <summary>
		/// No IsPacked setting appears here. The serializer writes one field-9 entry per element
		/// but accepts both packed and unpacked input when reading.
		/// </summary>
		[ProtoMember(9, Name = "path_nodes", DataFormat = DataFormat.TwosComplement)]
		public List<uint> path_nodes
		{
			get
			{
				return this._path_nodes;
			}
			set
			{
				this._path_nodes = value;
			}
		}

		/// <summary>
		/// A null name is not written at all, while an empty string is written with a length of
		/// zero.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name = "player_name", DataFormat = DataFormat.Default)]
		public string player_name
		{
			get
			{
				return this._player_name;
			}
			set
			{
				this._player_name = value;
			}
		}

		[ProtoMember(11, IsRequired = true, Name = "battle_count", DataFormat = DataFormat.TwosComplement)]
		public uint battle_count
		{
			get
			{
				return this._battle_count;
			}
			set
			{
				this._battle_count = value;
			}
		}

		[ProtoMember(12, IsRequired = true, Name = "buy_battle_count", DataFormat = DataFormat.TwosComplement)]
		public uint buy_battle_count
		{
			get
			{
				return this._buy_battle_count;
			}
			set
			{
				this._buy_battle_count = value;
			}
		}

		[ProtoMember(13, IsRequired = true, Name = "fighting", DataFormat = DataFormat.TwosComplement)]
		public uint fighting
		{
			get
			{
				return this._fighting;
			}
			set
			{
				this._fighting = value;
			}
		}

		[ProtoMember(14, IsRequired = true, Name = "round_contribution", DataFormat = DataFormat.TwosComplement)]
		public uint round_contribution
		{
			get
			{
				return this._round_contribution;
			}
			set
			{
				this._round_contribution = value;
			}
		}

		[ProtoMember(15, IsRequired = true, Name = "buff_id", DataFormat = DataFormat.TwosComplement)]
		public uint buff_id
		{
			get
			{
				return this._buff_id;
			}
			set
			{
				this._buff_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extension, createIfMissing);
		}

		private uint _player_id;

		private uint _from_building_id;

		private uint _to_building_id;

		private uint _state;

		private uint _state_left_time;

		private uint _room_id;

		private uint _target_id;

		private uint _tired_layer;

		/// <summary>
		/// Initialised to an empty list, so a new instance reads back an empty list rather than
		/// null unless a caller assigns null. Decoded nodes are added to this same list instance.
		/// </summary>
		private List<uint> _path_nodes = new List<uint>();

		private string _player_name;

		private uint _battle_count;

		private uint _buy_battle_count;

		private uint _fighting;

		private uint _round_contribution;

		private uint _buff_id;

		/// <summary>
		/// Stays null until the library asks for it through GetExtensionObject with createIfMissing
		/// set to true.
		/// </summary>
		private IExtension _extension;
	}
}
