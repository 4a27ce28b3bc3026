/*
 * Carries an entity's id with an X and Z position and a time, under tags 1 to 4, with the same
 * shape as the current-position part of MoveTargetOperate.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"StayOperate")]
	public class StayOperate : IExtensible
	{
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// Each coordinate is a four-byte FixedSize float; an exact 0 equals the DefaultValue and
		/// is skipped, which still reads back as 0.
		/// </summary>
		private float _posX;
		[DefaultValue(default(float))]
		[ProtoMember(2, IsRequired = false, Name=@"posX", DataFormat = DataFormat.FixedSize)]
		public float posX
		{
			get { return _posX; }
			set { _posX = value; }
		}
		private float _posZ;
		[DefaultValue(default(float))]
		[ProtoMember(3, IsRequired = false, Name=@"posZ", DataFormat = DataFormat.FixedSize)]
		public float posZ
		{
			get { return _posZ; }
			set { _posZ = value; }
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
