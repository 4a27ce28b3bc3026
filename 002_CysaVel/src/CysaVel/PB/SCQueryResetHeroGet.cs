/*
 * Defines a protobuf-net reply holding one repeated list of selected items at tag 1, with lazy
 * storage for unknown tags. The list is never null, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="SCQueryResetHeroGet")]
	[Serializable]
	public class SCQueryResetHeroGet : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  private readonly List<global::CysaVel.PB.SelectedItem> _getItems = new List<global::CysaVel.PB.SelectedItem>();
		  [ProtoMember(1, Name="getItems", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.SelectedItem> getItems
		  {
		    get { return _getItems; }
		  }
	}
}
