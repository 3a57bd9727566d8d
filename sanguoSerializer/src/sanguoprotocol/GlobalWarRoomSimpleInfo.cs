/*
 * Summarises a room with an id in field 1 and a total in field 5. There are no members for numbers
 * 2 to 4, and the serializer skips those fields if they appear.
 */
using System;
using ProtoBuf;

namespace sanguoprotocol
{
	[ProtoContract(Name = "GlobalWarRoomSimpleInfo")]
	[Serializable]
	public class GlobalWarRoomSimpleInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// Field number 5 follows directly after 1. Zero values are left out on write, so a merging
		/// reader keeps its previous total.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = "total_fighting", DataFormat = DataFormat.TwosComplement)]
		public uint total_fighting
		{
			get
			{
				return this._total_fighting;
			}
			set
			{
				this._total_fighting = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extension, createIfMissing);
		}

		private uint _room_id;

		private uint _total_fighting;

		private IExtension _extension;
	}
}
