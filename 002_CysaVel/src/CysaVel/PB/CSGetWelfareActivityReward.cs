/*
 * Defines a request carrying one optional integer index and a reply with a repeated list of
 * selected items. Both are protobuf-net contracts with lazy storage for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSGetWelfareActivityReward")]
	[Serializable]
	public class CSGetWelfareActivityReward : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// An index of zero equals the default and is not sent, so the receiver cannot tell zero
		  /// apart from an unset field.
		  /// </summary>
		  private int _index;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(1, IsRequired = false, Name="index", DataFormat = DataFormat.TwosComplement)]
		  public int index
		  {
		    get { return _index; }
		    set { _index = value; }
		  }
	}
	
	[ProtoContract(Name="SCGetWelfareActivityReward")]
	[Serializable]
	public class SCGetWelfareActivityReward : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// The list is never null. Each repeated field 1 entry in the bytes becomes one added
		  /// element.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.SelectedItem> _itemList = new List<global::CysaVel.PB.SelectedItem>();
		  [ProtoMember(1, Name="itemList", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.SelectedItem> itemList
		  {
		    get { return _itemList; }
		  }
	}
}
