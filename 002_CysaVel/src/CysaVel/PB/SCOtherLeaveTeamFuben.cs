/*
 * Carries leaveResult and playerId as plain varint fields 1 and 2; either one left at zero is
 * omitted on write and reads back as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOtherLeaveTeamFuben")]
	public class SCOtherLeaveTeamFuben : IExtensible {
		private int _leaveResult = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"leaveResult", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int leaveResult {
			get { return _leaveResult; }
			set { _leaveResult = value; }
		}
		/// <summary>
		/// Under TwosComplement there is no zigzag step, so a negative playerId would be written as
		/// a ten-byte varint.
		/// </summary>
		private long _playerId = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
