/*
 * Protobuf-net contracts for a message pair: CSBuyTeamFubenRewardTimes has no fields of its own,
 * and SCBuyTeamFubenRewardTimes carries two int counters under tags 1 and 2. Both classes keep any
 * fields with undeclared tags in extensionObject, so those fields survive a decode followed by a
 * re-encode.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSBuyTeamFubenRewardTimes")]
	public class CSBuyTeamFubenRewardTimes : IExtensible {
		/// <summary>
		/// Extensible.GetExtensionObject creates this lazily, and only when it is asked with
		/// createIfMissing true; it stays null for a message that has no unknown fields.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCBuyTeamFubenRewardTimes")]
	public class SCBuyTeamFubenRewardTimes : IExtensible {
		private int _leftRewardTimes = (int)0;
		[ProtoMember(1, IsRequired=false, Name="leftRewardTimes", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int leftRewardTimes {
			get { return _leftRewardTimes; }
			set { _leftRewardTimes = value; }
		}

		private int _buyRewardTimes = (int)0;
		[ProtoMember(2, IsRequired=false, Name="buyRewardTimes", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int buyRewardTimes {
			get { return _buyRewardTimes; }
			set { _buyRewardTimes = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
