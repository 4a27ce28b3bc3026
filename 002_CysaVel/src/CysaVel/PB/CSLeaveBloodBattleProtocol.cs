/*
 * CSLeaveBloodBattle holds one optional leaveReason integer at tag 1 and keeps unknown fields in
 * its extension store.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLeaveBloodBattle")]
	public partial class CSLeaveBloodBattle : global::ProtoBuf.IExtensible
	{
		private int _leaveReason = default(int);
		/// <summary>
		/// Zero is the default and is skipped on write; leaveReason 3 encodes as 0x08 0x03, and a
		/// negative value would take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaveReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leaveReason
		{
			get { return _leaveReason; }
			set { _leaveReason = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
