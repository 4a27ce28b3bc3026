/*
 * Defines a protobuf-net message contract that carries one attack record as a flat set of optional
 * fields, which the protobuf-net serializer reads and writes. Each property wraps a private
 * backing field. Its ProtoMember tag number, not its name or position, identifies it on the wire,
 * so tags must stay stable and unique for existing data to decode. Fields left at their
 * DefaultValue are omitted when serializing, and absent fields decode to those defaults.
 * Unrecognised tags are kept in an extension object, so a decode-then-encode round trip does not
 * drop them.
 */
namespace Com.Cyvenex.H1.Communication
{
	/// <summary>
	/// The contract Name sets the message name protobuf-net uses for this type. Serializable also
	/// allows .NET binary serialization of the same fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DictAttack")]
	public class DictAttack : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets the serializer create an instance before filling
		/// fields. Every member starts at zero or empty string.
		/// </summary>
		public DictAttack() {}
		private int _Id;
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so small positive Ids take one or two
		/// bytes and a negative Id takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private int _Type;
		/// <summary>
		/// Type, like the other int members, is stored as given with no range check, so any int
		/// value round-trips.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// Initialised to string.Empty so a message without tag 3 yields an empty Name rather than
		/// null. The setter does not reject null.
		/// </summary>
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Dir;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Dir
		{
			get { return _Dir; }
			set { _Dir = value; }
		}
		private int _Trace;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Trace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Trace
		{
			get { return _Trace; }
			set { _Trace = value; }
		}
		private float _Speed;
		/// <summary>
		/// FixedSize writes the float as four bytes whatever its value. A Speed of exactly 0 equals
		/// the DefaultValue and is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		private int _Hurt;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Hurt
		{
			get { return _Hurt; }
			set { _Hurt = value; }
		}
		private int _PlayerID;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PlayerID
		{
			get { return _PlayerID; }
			set { _PlayerID = value; }
		}
		/// <summary>
		/// Continuous is carried as plain text under tag 9; this contract imposes no structure on
		/// its contents.
		/// </summary>
		private string _Continuous = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Continuous", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Continuous
		{
			get { return _Continuous; }
			set { _Continuous = value; }
		}
		private string _AnimationName = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"AnimationName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string AnimationName
		{
			get { return _AnimationName; }
			set { _AnimationName = value; }
		}
		/// <summary>
		/// Tags 11 to 21 are all floats in FixedSize format, each defaulting to 0 and omitted from
		/// output while 0.
		/// </summary>
		private float _SkySpeedDown;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"SkySpeedDown", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SkySpeedDown
		{
			get { return _SkySpeedDown; }
			set { _SkySpeedDown = value; }
		}
		private float _SkyDistY;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"SkyDistY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SkyDistY
		{
			get { return _SkyDistY; }
			set { _SkyDistY = value; }
		}
		private float _SkySpeedUp;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"SkySpeedUp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SkySpeedUp
		{
			get { return _SkySpeedUp; }
			set { _SkySpeedUp = value; }
		}
		private float _Forward;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Forward", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Forward
		{
			get { return _Forward; }
			set { _Forward = value; }
		}
		private float _Back;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Back", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Back
		{
			get { return _Back; }
			set { _Back = value; }
		}
		private float _Offset;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Offset", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Offset
		{
			get { return _Offset; }
			set { _Offset = value; }
		}
		private float _Dist;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Dist", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Dist
		{
			get { return _Dist; }
			set { _Dist = value; }
		}
		private float _Height;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"Height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Height
		{
			get { return _Height; }
			set { _Height = value; }
		}
		private float _SizeX;
		/// <summary>
		/// SizeX, SizeY and SizeZ are independent members; nothing here keeps them consistent with
		/// each other or non-negative.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"SizeX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SizeX
		{
			get { return _SizeX; }
			set { _SizeX = value; }
		}
		private float _SizeY;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"SizeY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SizeY
		{
			get { return _SizeY; }
			set { _SizeY = value; }
		}
		private float _SizeZ;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"SizeZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float SizeZ
		{
			get { return _SizeZ; }
			set { _SizeZ = value; }
		}
		/// <summary>
		/// Holds tags this contract does not declare. It stays null until protobuf-net requests it
		/// with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit IExtensible implementation, so callers reach it only through the
		/// interface. It delegates lazy creation of the extension store to
		/// Extensible.GetExtensionObject.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
