/*
 * SCCheckEnterBloodBattle carries one optional enterResult integer at tag 1 and stores undeclared
 * fields in its extension object.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCheckEnterBloodBattle")]
	public partial class SCCheckEnterBloodBattle : global::ProtoBuf.IExtensible
	{
		private int _enterResult = default(int);
		/// <summary>
		/// enterResult 0 is never written and is what a reader sees when the field is absent; a
		/// value of 5 encodes as 0x08 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enterResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enterResult
		{
			get { return _enterResult; }
			set { _enterResult = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
