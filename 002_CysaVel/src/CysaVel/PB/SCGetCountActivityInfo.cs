/*
 * A protobuf-net message describing an activity: a string id (tag 1), two long times (tags 2 and
 * 3) and a repeated ActivityItem list (tag 4). The scalars are optional and the list starts empty,
 * so a freshly decoded instance never has a null list.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetCountActivityInfo")]
	public class SCGetCountActivityInfo : global::ProtoBuf.IExtensible
	{
        public SCGetCountActivityInfo() {}
		
		/// <summary>
		/// Starts as an empty string, which also matches DefaultValue, so an empty id is not
		/// written and an absent one reads back as empty rather than null.
		/// </summary>
		private string _activityId = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="activityId", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}

		private long _startTime;
		/// <summary>
		/// This class does not fix the unit of startTime or endTime; a zero value is skipped on
		/// write and comes back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

		private long _endTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}

		/// <summary>
		/// Readonly and created up front; during deserialization items are appended in the order
		/// they arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ActivityItem> _itemList = new global::System.Collections.Generic.List<ActivityItem>();
		[global::ProtoBuf.ProtoMember(4, Name="itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ActivityItem> itemList
		{
			get { return _itemList; }
		}
	  private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
