/*
 * Declares no fields; the only data it can emit is unknown fields held by the extension object
 * from an earlier read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopChouKaTenTime")]
	public class CSShopChouKaTenTime : global::ProtoBuf.IExtensible
	{
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
