/*
 * SCBloodWarSituation carries five optional varint integers and two optional 4-byte floats at tags
 * 1 to 7; every field is skipped on write when it equals its zero default.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBloodWarSituation")]
	public partial class SCBloodWarSituation : global::ProtoBuf.IExtensible
	{
		private int _offCountry = default(int);
		/// <summary>
		/// offCountry 2 encodes as 0x08 0x02; 0 is omitted, so a receiver cannot tell 0 from
		/// missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"offCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int offCountry
		{
			get { return _offCountry; }
			set { _offCountry = value; }
		}

		private int _defCountry = default(int);
		/// <summary>
		/// defCountry uses key 0x10 at tag 2 under the same rules.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defCountry
		{
			get { return _defCountry; }
			set { _defCountry = value; }
		}

		private int _mainFlagBeLong = default(int);
		/// <summary>
		/// mainFlagBeLong at tag 3 is a plain int; this class enforces no link to offCountry or
		/// defCountry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mainFlagBeLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mainFlagBeLong
		{
			get { return _mainFlagBeLong; }
			set { _mainFlagBeLong = value; }
		}

		private float _mainFlagCurHP = default(float);
		/// <summary>
		/// FixedSize makes this a fixed32: key 0x25 followed by four little-endian IEEE bytes, so
		/// 1.0 becomes 0x25 0x00 0x00 0x80 0x3F, while 0.0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mainFlagCurHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float mainFlagCurHP
		{
			get { return _mainFlagCurHP; }
			set { _mainFlagCurHP = value; }
		}

		private int _offFlagNum = default(int);
		/// <summary>
		/// offFlagNum and defFlagNum, tags 5 and 6, are independent values sent as varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"offFlagNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int offFlagNum
		{
			get { return _offFlagNum; }
			set { _offFlagNum = value; }
		}

		private int _defFlagNum = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defFlagNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defFlagNum
		{
			get { return _defFlagNum; }
			set { _defFlagNum = value; }
		}

		private float _mainFlagFullHP = default(float);
		/// <summary>
		/// mainFlagFullHP is fixed32 at tag 7 (key 0x3D); nothing in this class keeps mainFlagCurHP
		/// within it, and a missing value reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mainFlagFullHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float mainFlagFullHP
		{
			get { return _mainFlagFullHP; }
			set { _mainFlagFullHP = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
