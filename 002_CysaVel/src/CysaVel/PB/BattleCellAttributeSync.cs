namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleCellAttributeSync")]
	public class BattleCellAttributeSync : global::ProtoBuf.IExtensible
	{
		public BattleCellAttributeSync()
		{
		}
		
		private long _guid;
		/// <summary>
		/// TwosComplement writes the long as a plain varint. Small positive guids take a few bytes,
		/// while any negative guid costs the full ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private HeroProp _heroProp = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HeroProp heroProp
		{
			get { return _heroProp; }
			set { _heroProp = value; }
		}
		private float _spareHP = default(float);
		/// <summary>
		/// FixedSize stores each float as four raw bytes. A spareHP of exactly 0 is not sent at
		/// all, so a receiver cannot tell zero from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMP = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="spareMP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMP
		{
			get { return _spareMP; }
			set { _spareMP = value; }
		}
		private float _spareAnger = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
