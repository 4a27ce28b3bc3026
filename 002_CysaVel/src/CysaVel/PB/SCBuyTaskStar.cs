/*
 * Returns one TaskInfo as nested message field 1, the same layout as the taskInfo part of
 * SCFinishCountryTask.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBuyTaskStar")]
	public class SCBuyTaskStar : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// When set, it is written as a length-prefixed sub-message; when left null, it is skipped
		/// on write and stays null after reading, so readers must check it before use.
		/// </summary>
		private TaskInfo _taskInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(TaskInfo))]
		public TaskInfo taskInfo
		{
			get { return _taskInfo; }
			set { _taskInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
