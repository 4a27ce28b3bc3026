/*
 * Message with no fields of its own. Without stored extension data it serializes to zero bytes, so
 * sending it carries no content beyond its presence.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetPlayMethodBaseInfo")]
	public class CSGetPlayMethodBaseInfo : global::ProtoBuf.IExtensible
	{
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
