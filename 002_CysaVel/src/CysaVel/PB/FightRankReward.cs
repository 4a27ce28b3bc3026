/*
 * Groups a fightCapacity, two ints maxRank and minRank, and a repeated list of SingleObject
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"FightRankReward")]
	public class FightRankReward : IExtensible {
		private int _fightCapacity = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"fightCapacity", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int fightCapacity {
			get { return _fightCapacity; }
			set { _fightCapacity = value; }
		}
		/// <summary>
		/// The two ranks are plain optional ints. No ordering between maxRank and minRank is
		/// enforced here, and either one at 0 is not written.
		/// </summary>
		private int _maxRank = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"maxRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxRank {
			get { return _maxRank; }
			set { _maxRank = value; }
		}
		private int _minRank = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"minRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int minRank {
			get { return _minRank; }
			set { _minRank = value; }
		}
		/// <summary>
		/// Repeated field 4 is encoded as one length-delimited entry per SingleObject, each
		/// starting with key byte 0x22, that is (4 &lt;&lt; 3) | 2. A reward with three objects
		/// writes that key three times.
		/// </summary>
		private readonly List<SingleObject> _singleObject = new List<SingleObject>();
		[ProtoMember(4, Name=@"singleObject", DataFormat = DataFormat.Default)]
		public List<SingleObject> singleObject {
			get { return _singleObject; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
