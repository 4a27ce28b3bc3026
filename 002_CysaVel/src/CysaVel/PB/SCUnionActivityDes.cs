/*
 * Carries the useTimes and maxTimes ints plus a rewards list of SingleObject as protobuf fields 1
 * to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCUnionActivityDes")]
	public class SCUnionActivityDes : IExtensible {
		/// <summary>
		/// Zero values are omitted; nothing here keeps useTimes at or below maxTimes, so a message
		/// with useTimes 4 and maxTimes 3 decodes unchanged.
		/// </summary>
		private int _useTimes = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"useTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int useTimes {
			get { return _useTimes; }
			set { _useTimes = value; }
		}
		private int _maxTimes = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"maxTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxTimes {
			get { return _maxTimes; }
			set { _maxTimes = value; }
		}
		/// <summary>
		/// Readonly list that decoding appends to; it is never null and writes nothing when empty.
		/// </summary>
		private readonly List<SingleObject> _rewards = new List<SingleObject>();
		[ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<SingleObject> rewards {
			get { return _rewards; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
