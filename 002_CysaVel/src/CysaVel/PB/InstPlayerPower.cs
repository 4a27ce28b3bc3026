/*
 * Holds three ints, curPower, lastRecoveryTime and dayBuyCount, as optional varint fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"InstPlayerPower")]
	public class InstPlayerPower : IExtensible {
		private int _curPower = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"curPower", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int curPower {
			get { return _curPower; }
			set { _curPower = value; }
		}
		/// <summary>
		/// lastRecoveryTime is a 32-bit int, whereas the time fields of the other contracts here
		/// are long, so its values range only up to 2147483647.
		/// </summary>
		private int _lastRecoveryTime = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"lastRecoveryTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int lastRecoveryTime {
			get { return _lastRecoveryTime; }
			set { _lastRecoveryTime = value; }
		}
		/// <summary>
		/// A dayBuyCount of 0 is not written and reads back as 0, so a payload with no field 3
		/// means zero purchases recorded.
		/// </summary>
		private int _dayBuyCount = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"dayBuyCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int dayBuyCount {
			get { return _dayBuyCount; }
			set { _dayBuyCount = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
