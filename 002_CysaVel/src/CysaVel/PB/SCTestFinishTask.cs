/*
 * Returns a repeated TaskInfo list as field 1, whereas the other task replies here carry a single
 * TaskInfo.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTestFinishTask")]
	public class SCTestFinishTask : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each entry is its own length-prefixed field 1 record; an empty list writes nothing, and
		/// the list itself is never null.
		/// </summary>
		private readonly List<TaskInfo> _taskInfo = new List<TaskInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"taskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TaskInfo> taskInfo
		{
			get { return _taskInfo; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
