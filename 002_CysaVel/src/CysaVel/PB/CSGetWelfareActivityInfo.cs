/*
 * Defines an empty request and a reply describing one entry: a string identifier, two 64-bit
 * integer times and a repeated list of items. All of them are protobuf-net contracts. Unknown tags
 * in either message go to a lazily created extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSGetWelfareActivityInfo")]
	[Serializable]
	public class CSGetWelfareActivityInfo : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
	
	[ProtoContract(Name="SCGetWelfareActivityInfo")]
	[Serializable]
	public class SCGetWelfareActivityInfo : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// The field starts as the empty string, which is also the declared default. An empty
		  /// identifier is therefore not written, and an absent field reads back as empty instead
		  /// of null.
		  /// </summary>
		  private string _activityId = "";
		  [global::System.ComponentModel.DefaultValueAttribute("")]
		  [ProtoMember(1, IsRequired = false, Name="activityId", DataFormat = DataFormat.Default)]
		  public string activityId
		  {
		    get { return _activityId; }
		    set { _activityId = value; }
		  }
		  /// <summary>
		  /// As with endTime, zero is not written. No check ties startTime to endTime.
		  /// </summary>
		  private long _startTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(2, IsRequired = false, Name="startTime", DataFormat = DataFormat.TwosComplement)]
		  public long startTime
		  {
		    get { return _startTime; }
		    set { _startTime = value; }
		  }
		  private long _endTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(3, IsRequired = false, Name="endTime", DataFormat = DataFormat.TwosComplement)]
		  public long endTime
		  {
		    get { return _endTime; }
		    set { _endTime = value; }
		  }
		  /// <summary>
		  /// Getter-only, so deserialization adds to this existing list and never replaces it.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.WelfareActivityItem> _itemList = new List<global::CysaVel.PB.WelfareActivityItem>();
		  [ProtoMember(4, Name="itemList", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.WelfareActivityItem> itemList
		  {
		    get { return _itemList; }
		  }
	}
}
