/*
 * Defines a request with one optional boolean and a reply carrying a repeated list of title
 * entries. Both are protobuf-net contracts that keep unknown fields in a lazily created extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSGetTitleList")]
	[Serializable]
	public class CSGetTitleList : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// False is the default, so only true is written. A reader that finds the field missing
		  /// gets false.
		  /// </summary>
		  private bool _isRefresh = false;
		  [global::System.ComponentModel.DefaultValueAttribute(false)]
		  [ProtoMember(1, IsRequired = false, Name="isRefresh", DataFormat = DataFormat.Default)]
		  public bool isRefresh
		  {
		    get { return _isRefresh; }
		    set { _isRefresh = value; }
		  }
	}
	
	[ProtoContract(Name="SCGetTitleList")]
	[Serializable]
	public class SCGetTitleList : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// The list is never null, and an empty list writes nothing. Reading the reply appends
		  /// one entry for each repeated occurrence of field 1.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.TitleInfo> _info = new List<global::CysaVel.PB.TitleInfo>();
		  [ProtoMember(1, Name="info", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.TitleInfo> info
		  {
		    get { return _info; }
		  }
	}
}
