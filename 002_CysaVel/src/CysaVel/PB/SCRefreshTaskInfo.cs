/*
 * Bundles a list of finished task ids with a list of TaskInfo records, as repeated protobuf fields
 * 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRefreshTaskInfo")]
	public class SCRefreshTaskInfo : IExtensible {
		/// <summary>
		/// The list is not marked packed, so each id is written with its own field 1 tag; the ids 3
		/// and 7 become the bytes 08 03 08 07.
		/// </summary>
		private readonly List<int> _finishedTaskId = new List<int>();
		[ProtoMember(1, Name=@"finishedTaskId", DataFormat = DataFormat.TwosComplement)]
		public List<int> finishedTaskId {
			get { return _finishedTaskId; }
		}
		private readonly List<TaskInfo> _taskInfo = new List<TaskInfo>();
		[ProtoMember(2, Name=@"taskInfo", DataFormat = DataFormat.Default)]
		public List<TaskInfo> taskInfo {
			get { return _taskInfo; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
