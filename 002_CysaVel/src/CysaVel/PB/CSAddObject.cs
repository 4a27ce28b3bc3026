/*
 * Holds three 32-bit integers as protobuf-net fields 1, 2 and 3, each a plain get and set over its
 * backing field, with all encoding left to the protobuf-net serializer.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAddObject")]
	public class CSAddObject : global::ProtoBuf.IExtensible
	{
		private int _classId;
		/// <summary>
		/// The ProtoMember number, not the property name, identifies this value on the wire; since
		/// the declared default is zero, a zero is not written and an absent field reads back as
		/// zero, so the two look alike.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"classId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int classId
		{
			get { return _classId; }
			set { _classId = value; }
		}
		private int _objectId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"objectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int objectId
		{
			get { return _objectId; }
			set { _objectId = value; }
		}
		private int _valNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"valNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int valNum
		{
			get { return _valNum; }
			set { _valNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
