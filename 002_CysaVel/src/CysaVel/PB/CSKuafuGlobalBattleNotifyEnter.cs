/*
 * An empty message type; any unknown fields read into it are kept by the extension object and
 * written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSKuafuGlobalBattleNotifyEnter")]
	public class CSKuafuGlobalBattleNotifyEnter : IExtensible {
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
