/*
 * Describes a pairing of two rooms as protobuf fields: two nested room summaries (fields 1 and 2),
 * one score per side (fields 3 and 4), and a stage index and end time (fields 5 and 6). The
 * serializer always writes both scores, even when they are zero, but leaves out zero stage values
 * and null room summaries.
 */
using System;
using ProtoBuf;

namespace sanguoprotocol
{
	[ProtoContract(Name = "GlobalWarPairNode")]
	[Serializable]
	public class GlobalWarPairNode : IExtensible
	{
		/// <summary>
		/// Each room summary is a nested message. When the node is read into an existing object,
		/// data for this field is merged into the instance already held here.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "room_info_a", DataFormat = DataFormat.Default)]
		public sanguoprotocol.GlobalWarRoomSimpleInfo room_info_a
		{
			get
			{
				return this._room_info_a;
			}
			set
			{
				this._room_info_a = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "room_info_b", DataFormat = DataFormat.Default)]
		public sanguoprotocol.GlobalWarRoomSimpleInfo room_info_b
		{
			get
			{
				return this._room_info_b;
			}
			set
			{
				this._room_info_b = value;
			}
		}

		/// <summary>
		/// Sides are matched by suffix: score a goes with room_info_a and score b with room_info_b.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "battle_score_a", DataFormat = DataFormat.TwosComplement)]
		public uint battle_score_a
		{
			get
			{
				return this._battle_score_a;
			}
			set
			{
				this._battle_score_a = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "battle_score_b", DataFormat = DataFormat.TwosComplement)]
		public uint battle_score_b
		{
			get
			{
				return this._battle_score_b;
			}
			set
			{
				this._battle_score_b = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "stage_idx", DataFormat = DataFormat.TwosComplement)]
		public uint stage_idx
		{
			get
			{
				return this._stage_idx;
			}
			set
			{
				this._stage_idx = value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = "stage_end_time", DataFormat = DataFormat.TwosComplement)]
		public uint stage_end_time
		{
			get
			{
				return this._stage_end_time;
			}
			set
			{
				this._stage_end_time = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extension, createIfMissing);
		}

		private sanguoprotocol.GlobalWarRoomSimpleInfo _room_info_a;

		private sanguoprotocol.GlobalWarRoomSimpleInfo _room_info_b;

		private uint _battle_score_a;

		private uint _battle_score_b;

		private uint _stage_idx;

		private uint _stage_end_time;

		/// <summary>
		/// Used only through the explicit IExtensible implementation above.
		/// </summary>
		private IExtension _extension;
	}
}
