/*
 * CSGetMonthDaySign is a field-less protobuf-net message whose encoded form is empty;
 * extensionObject, created on demand through GetExtensionObject, keeps any fields it does not
 * declare.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetMonthDaySign")]
	public partial class CSGetMonthDaySign : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
