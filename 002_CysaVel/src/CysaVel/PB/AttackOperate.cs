/*
 * Carries one attack operation as a protobuf message: an entity id, an operation value, a skill
 * sequence number and a time, under tags 1 to 4. Each member is optional with a zero DefaultValue,
 * so a member left at zero is not written and reads back as zero.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"AttackOperate")]
	public class AttackOperate : IExtensible
	{
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private long _operate;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"operate", DataFormat = DataFormat.TwosComplement)]
		public long operate
		{
			get { return _operate; }
			set { _operate = value; }
		}
		private int _skillSeq;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"skillSeq", DataFormat = DataFormat.TwosComplement)]
		public int skillSeq
		{
			get { return _skillSeq; }
			set { _skillSeq = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}

		/// <summary>
		/// Holds fields with unknown tags read from the wire, so they are kept and written out
		/// again; Extensible creates the store only when createIfMissing is true.
		/// </summary>
		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
