/*
 * Pairs a taskId with a toState number, ints under tags 1 and 2 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangeTaskState")]
	public class CSChangeTaskState : IExtensible {
		private int _taskId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"taskId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskId {
			get { return _taskId; }
			set { _taskId = value; }
		}
		/// <summary>
		/// Either int is left out when 0. For example, taskId 7 with toState 0 writes tag 1 only,
		/// and the reader still sees toState 0.
		/// </summary>
		private int _toState = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"toState", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int toState {
			get { return _toState; }
			set { _toState = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
