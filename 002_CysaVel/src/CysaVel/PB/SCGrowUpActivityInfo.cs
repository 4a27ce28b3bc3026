/*
 * Field-less protobuf-net contract with a nested Type class of integer constants. The constants
 * have no ProtoMember attribute, so they are never written to the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGrowUpActivityInfo")]
	public class SCGrowUpActivityInfo : IExtensible {
		public static class Type {
			/// <summary>
			/// A compile-time constant equal to 0.
			/// </summary>
			public const int GROW_PLAN_TYPE_HERO = 0;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
