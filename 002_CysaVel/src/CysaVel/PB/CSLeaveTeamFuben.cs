/*
 * Protobuf-net contracts for an empty CSLeaveTeamFuben message and an SCLeaveTeamFuben message
 * whose only field is the int leaveResult under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSLeaveTeamFuben")]
	public class CSLeaveTeamFuben : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCLeaveTeamFuben")]
	public class SCLeaveTeamFuben : IExtensible {
		/// <summary>
		/// Only the int is defined here. A result of 0 is not written, and it reads back as 0 when
		/// the field is absent.
		/// </summary>
		private int _leaveResult = (int)0;
		[ProtoMember(1, IsRequired=false, Name="leaveResult", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int leaveResult {
			get { return _leaveResult; }
			set { _leaveResult = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
