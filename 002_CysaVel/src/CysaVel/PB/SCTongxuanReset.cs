/*
 * Returns a resetTime long as field 1 and a repeated resetReturnItem list of SingleObject as field
 * 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCTongxuanReset")]
	public class SCTongxuanReset : IExtensible {
		private long _resetTime = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"resetTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long resetTime {
			get { return _resetTime; }
			set { _resetTime = value; }
		}
		/// <summary>
		/// Created once and exposed without a setter; decoding appends each length-prefixed
		/// SingleObject, and an empty list leaves field 2 out of the payload.
		/// </summary>
		private readonly List<SingleObject> _resetReturnItem = new List<SingleObject>();
		[ProtoMember(2, Name=@"resetReturnItem", DataFormat = DataFormat.Default)]
		public List<SingleObject> resetReturnItem {
			get { return _resetReturnItem; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
