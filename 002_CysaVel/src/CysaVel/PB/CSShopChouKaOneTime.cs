/*
 * Carries one optional enum field, shopChouKaType, limited to the values of the nested
 * ShopChouKaType enum. The field is encoded as the member's numeric value in a varint.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopChouKaOneTime")]
	public class CSShopChouKaOneTime : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// Defaults to RUBY because the enum declares no zero member. The DefaultValue is also RUBY,
	  /// so choosing RUBY writes nothing, and a reader that gets no field 1 keeps RUBY from this
	  /// initializer.
	  /// </summary>
	  private CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType _shopChouKaType = CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType.RUBY;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopChouKaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValueAttribute(CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType.RUBY)]
	  public CysaVel.PB.CSShopChouKaOneTime.ShopChouKaType shopChouKaType
	  {
	    get { return _shopChouKaType; }
	    set { _shopChouKaType = value; }
	  }
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  /// <summary>
	  /// The Value numbers 1 to 3 are what travel on the wire; renumbering a member changes what
	  /// both sides decode it as.
	  /// </summary>
	  [global::ProtoBuf.ProtoContract(Name=@"ShopChouKaType")]
	  public enum ShopChouKaType
	  {
	    
	    [global::ProtoBuf.ProtoEnum(Name=@"RUBY", Value=1)]
	    RUBY = 1,
	    
	    [global::ProtoBuf.ProtoEnum(Name=@"FREE", Value=2)]
	    FREE = 2,
	    
	    [global::ProtoBuf.ProtoEnum(Name=@"EQUIPFRAGMENT", Value=3)]
	    EQUIPFRAGMENT = 3
	  }
	  
	}
}
