/*
 * Defines a protobuf-net request holding one optional integer and a repeated list of elements of
 * another contract type, with lazy storage for unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSQueryResetHeroGet")]
	[Serializable]
	public class CSQueryResetHeroGet : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  private int _heroId;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = DataFormat.TwosComplement)]
		  public int heroId
		  {
		    get { return _heroId; }
		    set { _heroId = value; }
		  }
		
		  /// <summary>
		  /// IsPacked is not set, so each element is written as its own tagged entry. The list is
		  /// never null, and reading appends to it.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.ResetHeroType> _resetItems = new List<global::CysaVel.PB.ResetHeroType>();
		  [ProtoMember(2, Name="resetItems", DataFormat = DataFormat.TwosComplement)]
		  public List<global::CysaVel.PB.ResetHeroType> resetItems
		  {
		    get { return _resetItems; }
		  }
	}
}
