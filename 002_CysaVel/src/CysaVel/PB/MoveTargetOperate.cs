/*
 * Carries a move order for an entity: its id, its current X and Z position, the X and Z it is
 * heading for, and a time, under tags 1 to 6. Only the horizontal plane is sent, since the message
 * has no Y coordinate.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"MoveTargetOperate")]
	public class MoveTargetOperate : IExtensible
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
		/// FixedSize writes each float as four bytes; a coordinate of exactly 0 equals the
		/// DefaultValue and is skipped, which still reads back as 0.
		/// </summary>
		private float _nowPosX;
		[DefaultValue(default(float))]
		[ProtoMember(2, IsRequired = false, Name=@"nowPosX", DataFormat = DataFormat.FixedSize)]
		public float nowPosX
		{
			get { return _nowPosX; }
			set { _nowPosX = value; }
		}
		private float _nowPosZ;
		[DefaultValue(default(float))]
		[ProtoMember(3, IsRequired = false, Name=@"nowPosZ", DataFormat = DataFormat.FixedSize)]
		public float nowPosZ
		{
			get { return _nowPosZ; }
			set { _nowPosZ = value; }
		}
		private float _targetPosX;
		[DefaultValue(default(float))]
		[ProtoMember(4, IsRequired = false, Name=@"targetPosX", DataFormat = DataFormat.FixedSize)]
		public float targetPosX
		{
			get { return _targetPosX; }
			set { _targetPosX = value; }
		}
		private float _targetPosZ;
		[DefaultValue(default(float))]
		[ProtoMember(5, IsRequired = false, Name=@"targetPosZ", DataFormat = DataFormat.FixedSize)]
		public float targetPosZ
		{
			get { return _targetPosZ; }
			set { _targetPosZ = value; }
		}
		/// <summary>
		/// time is bound to tag 6 as a varint, so reordering the members in this class leaves the
		/// wire layout unchanged as long as the tags stay the same.
		/// </summary>
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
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
