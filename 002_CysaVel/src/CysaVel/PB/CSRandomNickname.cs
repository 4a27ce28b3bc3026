/*
 * Contract with no fields; its encoded body is empty unless extension data stored during an
 * earlier read is written back out.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRandomNickname")]
	public class CSRandomNickname : global::ProtoBuf.IExtensible
	{
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
