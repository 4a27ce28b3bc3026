/*
 * Defines a protobuf-net message contract for one player record, tags 1 to 12, which the
 * serializer fills and writes. Members mix three encodings: varint ints, four-byte FixedSize
 * floats and length-prefixed strings. Each string starts as string.Empty, so missing tags read
 * back as empty text. Members holding their DefaultValue are left out on write, and unknown tags
 * survive in the extension object.
 */
namespace Com.Cyvenex.H1.Communication
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DictPlayer")]
	public class DictPlayer : global::ProtoBuf.IExtensible
	{
		public DictPlayer() {}
		private int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Speed is a FixedSize float here, whereas DictMonster's Speed under the same tag 3 is a
		/// varint int.
		/// </summary>
		private float _Speed;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		private int _Hp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Hp
		{
			get { return _Hp; }
			set { _Hp = value; }
		}
		private int _Mp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Mp
		{
			get { return _Mp; }
			set { _Mp = value; }
		}
		/// <summary>
		/// Attack is a string while Attack2 and Attack3 are ints. Code reading the three must treat
		/// the first differently from the other two.
		/// </summary>
		private string _Attack = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Attack
		{
			get { return _Attack; }
			set { _Attack = value; }
		}
		private int _Attack2;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Attack2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Attack2
		{
			get { return _Attack2; }
			set { _Attack2 = value; }
		}
		private int _Attack3;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Attack3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Attack3
		{
			get { return _Attack3; }
			set { _Attack3 = value; }
		}
		/// <summary>
		/// Skill to Skill4 take tags 9 to 12 as strings, each defaulting to empty and omitted from
		/// output while empty.
		/// </summary>
		private string _Skill = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Skill
		{
			get { return _Skill; }
			set { _Skill = value; }
		}
		private string _Skill2 = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Skill2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Skill2
		{
			get { return _Skill2; }
			set { _Skill2 = value; }
		}
		private string _Skill3 = string.Empty;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Skill3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Skill3
		{
			get { return _Skill3; }
			set { _Skill3 = value; }
		}
		private string _Skill4 = string.Empty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Skill4", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Skill4
		{
			get { return _Skill4; }
			set { _Skill4 = value; }
		}
		/// <summary>
		/// The serializer creates this on demand to hold tags this contract does not know, so they
		/// are written back out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
