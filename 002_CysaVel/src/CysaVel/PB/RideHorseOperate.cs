/*
 * Carries a horse-riding operation for an entity: its id, a horse id, a ride flag stored as an
 * int, and a time, under tags 1 to 4.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"RideHorseOperate")]
	public class RideHorseOperate : IExtensible
	{
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _horseId;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"horseId", DataFormat = DataFormat.TwosComplement)]
		public int horseId
		{
			get { return _horseId; }
			set { _horseId = value; }
		}
		/// <summary>
		/// rideOrNot is an int, not a bool, so any value can be sent; zero matches its
		/// DefaultValue, is not written and reads back as zero.
		/// </summary>
		private int _rideOrNot;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"rideOrNot", DataFormat = DataFormat.TwosComplement)]
		public int rideOrNot
		{
			get { return _rideOrNot; }
			set { _rideOrNot = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
