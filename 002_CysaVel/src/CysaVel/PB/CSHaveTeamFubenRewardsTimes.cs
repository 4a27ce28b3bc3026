/*
 * Protobuf-net contracts for an empty CSHaveTeamFubenRewardsTimes message and an
 * SCHaveTeamFubenRewardsTimes message that holds leftNum and totalNum as varint ints under tags 1
 * and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSHaveTeamFubenRewardsTimes")]
	public class CSHaveTeamFubenRewardsTimes : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCHaveTeamFubenRewardsTimes")]
	public class SCHaveTeamFubenRewardsTimes : IExtensible {
		/// <summary>
		/// The class keeps no relation between leftNum and totalNum: each is set, encoded and
		/// defaulted to 0 on its own, and a value of 0 is not written to the wire.
		/// </summary>
		private int _leftNum = (int)0;
		[ProtoMember(1, IsRequired=false, Name="leftNum", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int leftNum {
			get { return _leftNum; }
			set { _leftNum = value; }
		}

		private int _totalNum = (int)0;
		[ProtoMember(2, IsRequired=false, Name="totalNum", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int totalNum {
			get { return _totalNum; }
			set { _totalNum = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
