/*
 * Carries a taskId and a taskTargetId as optional integer fields 1 and 2. Other fields found while
 * reading are held in the extension object and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSFinishTaskTarget")]
	public class CSFinishTaskTarget : IExtensible {
		private int _taskId = default(int);
		/// <summary>
		/// Optional with a declared default of 0, so taskId 0 is never put on the wire and a
		/// missing field decodes as 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"taskId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskId {
			get { return _taskId; }
			set { _taskId = value; }
		}
		private int _taskTargetId = default(int);
		/// <summary>
		/// Tag 2 must stay stable for existing encoded data. Default 0 is handled as it is for
		/// taskId, and a negative value takes ten bytes as a sign-extended varint.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"taskTargetId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int taskTargetId {
			get { return _taskTargetId; }
			set { _taskTargetId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
