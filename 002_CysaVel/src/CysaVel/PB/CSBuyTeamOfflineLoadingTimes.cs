/*
 * Protobuf-net contracts for a message pair about team offline loading times: the CS class is
 * empty and the SC class reports two int counts. With no declared fields, an encoded
 * CSBuyTeamOfflineLoadingTimes is zero bytes unless it carries preserved unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSBuyTeamOfflineLoadingTimes")]
	public class CSBuyTeamOfflineLoadingTimes : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCBuyTeamOfflineLoadingTimes")]
	public class SCBuyTeamOfflineLoadingTimes : IExtensible {
		/// <summary>
		/// IsRequired is false and the default is 0, so a value of 0 is skipped on encode and reads
		/// back as 0 when the field is absent.
		/// </summary>
		private int _freeLoadingTimesLeft = (int)0;
		[ProtoMember(1, IsRequired=false, Name="freeLoadingTimesLeft", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int freeLoadingTimesLeft {
			get { return _freeLoadingTimesLeft; }
			set { _freeLoadingTimesLeft = value; }
		}

		private int _buyLoadingTimes = (int)0;
		[ProtoMember(2, IsRequired=false, Name="buyLoadingTimes", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int buyLoadingTimes {
			get { return _buyLoadingTimes; }
			set { _buyLoadingTimes = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
