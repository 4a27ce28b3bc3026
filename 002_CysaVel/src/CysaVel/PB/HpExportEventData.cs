/*
 * Records one target's current HP and its id, and is the element type of the hps list in
 * AttributeEventData.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"HpExportEventData")]
	public class HpExportEventData : IExtensible
	{
		/// <summary>
		/// TwosComplement encodes this as a plain varint, so a negative HP takes ten bytes on the
		/// wire, while zero is skipped entirely.
		/// </summary>
		private int _targetCurrentHp;
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"targetCurrentHp", DataFormat = DataFormat.TwosComplement)]
		public int targetCurrentHp
		{
			get { return _targetCurrentHp; }
			set { _targetCurrentHp = value; }
		}
		private long _targetGUID;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"targetGUID", DataFormat = DataFormat.TwosComplement)]
		public long targetGUID
		{
			get { return _targetGUID; }
			set { _targetGUID = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
