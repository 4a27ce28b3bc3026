/*
 * Announces a copy monster's appearance as a protobuf message holding the nested CopyMonster, a
 * time and a wave id under tags 1 to 3.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"CopyMonsterAppear")]
	public class CopyMonsterAppear : IExtensible
	{
		/// <summary>
		/// A null reference writes no field 1, and a message without field 1 reads back as null, so
		/// readers must check this member before using it.
		/// </summary>
		private CopyMonster _copyMonster;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"copyMonster", DataFormat = DataFormat.Default)]
		public CopyMonster copyMonster
		{
			get { return _copyMonster; }
			set { _copyMonster = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _waveId;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"waveId", DataFormat = DataFormat.TwosComplement)]
		public int waveId
		{
			get { return _waveId; }
			set { _waveId = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
