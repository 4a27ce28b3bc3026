/*
 * Holds bossid, the isdie and isLimitBoss ints, a line number and two lists of SingleObject
 * rewards as one protobuf-net message. The scalar fields are optional varints that are left out
 * when they are 0. The lists go out as repeated entries under tags 4 and 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"YeWaiBossInfo")]
	public class YeWaiBossInfo : IExtensible {
		private int _bossid = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"bossid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int bossid {
			get { return _bossid; }
			set { _bossid = value; }
		}
		/// <summary>
		/// isdie is an int, not a bool, so values other than 0 and 1 pass through unchanged.
		/// </summary>
		private int _isdie = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"isdie", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isdie {
			get { return _isdie; }
			set { _isdie = value; }
		}
		private int _line = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"line", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int line {
			get { return _line; }
			set { _line = value; }
		}
		/// <summary>
		/// The lists are readonly and have no setter, so protobuf-net fills them by adding each
		/// decoded tag 4 entry to the existing list. Decoding into an object that already holds
		/// items appends to them rather than replacing them. An empty list writes nothing.
		/// </summary>
		private readonly List<SingleObject> _jionrewards = new List<SingleObject>();
		[ProtoMember(4, Name=@"jionrewards", DataFormat = DataFormat.Default)]
		public List<SingleObject> jionrewards {
			get { return _jionrewards; }
		}
		private readonly List<SingleObject> _droprewards = new List<SingleObject>();
		[ProtoMember(5, Name=@"droprewards", DataFormat = DataFormat.Default)]
		public List<SingleObject> droprewards {
			get { return _droprewards; }
		}
		private int _isLimitBoss = default(int);
		[ProtoMember(6, IsRequired=false, Name=@"isLimitBoss", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isLimitBoss {
			get { return _isLimitBoss; }
			set { _isLimitBoss = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
