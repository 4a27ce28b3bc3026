/*
 * Carries a repeated list of LogFriendApply messages under field 1 of a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenApplyPage")]
	public class SCOpenApplyPage : IExtensible {
		/// <summary>
		/// Getter-only and preallocated, so it is never null. Deserialization appends entries to
		/// it.
		/// </summary>
		private readonly List<LogFriendApply> _applys = new List<LogFriendApply>();
		[ProtoMember(1, Name=@"applys", DataFormat = DataFormat.Default)]
		public List<LogFriendApply> applys {
			get { return _applys; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
