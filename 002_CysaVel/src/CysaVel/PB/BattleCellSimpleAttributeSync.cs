namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleCellSimpleAttributeSync")]
	public class BattleCellSimpleAttributeSync : global::ProtoBuf.IExtensible
	{
		public BattleCellSimpleAttributeSync()
		{
		}
		
		private long _guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private float _spareHP = default(float);
		/// <summary>
		/// Each float here has DefaultValue 0, so a 0 is indistinguishable from a field that was
		/// not sent. For example, a cell at 0 HP produces no tag 2 and decodes with spareHP 0
		/// either way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMP = default(float);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="spareMP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMP
		{
			get { return _spareMP; }
			set { _spareMP = value; }
		}
		private float _spareAnger = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private float _maxHp = default(float);
		/// <summary>
		/// The maximums travel beside the current values, so a ratio such as 250 of 1000 HP = 25%
		/// can be formed from this message alone. With maxHp 0, which is also what an omitted field
		/// decodes to, float division yields Infinity or NaN instead.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="maxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		private float _maxMp = default(float);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="maxMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float maxMp
		{
			get { return _maxMp; }
			set { _maxMp = value; }
		}
		private float _moveSpeed = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="moveSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float moveSpeed
		{
			get { return _moveSpeed; }
			set { _moveSpeed = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
