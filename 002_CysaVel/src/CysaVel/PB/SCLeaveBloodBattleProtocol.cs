/*
 * SCLeaveBloodBattle carries an optional leaveResult integer at tag 1 and an optional errorMsg
 * string at tag 2, each omitted from the encoding when at its default.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLeaveBloodBattle")]
	public partial class SCLeaveBloodBattle : global::ProtoBuf.IExtensible
	{
		private int _leaveResult = default(int);
		/// <summary>
		/// A leaveResult of 0 and an absent field read back identically.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaveResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leaveResult
		{
			get { return _leaveResult; }
			set { _leaveResult = value; }
		}

		private string _errorMsg = string.Empty;
		/// <summary>
		/// Starts as an empty string, not null; an empty errorMsg is not sent, otherwise it goes as
		/// key 0x12, a length and the UTF-8 text.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errorMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string errorMsg
		{
			get { return _errorMsg; }
			set { _errorMsg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
