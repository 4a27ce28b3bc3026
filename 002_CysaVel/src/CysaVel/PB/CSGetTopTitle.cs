/*
 * Defines a request with two optional integers and a reply holding a single optional nested title
 * message. Both are protobuf-net contracts with lazily created storage for unrecognized tags.
 */
using System;
using ProtoBuf;
namespace CysaVel.PB{
	[ProtoContract(Name="CSGetTopTitle")]
	[Serializable]
	public class CSGetTopTitle : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// Zero is the default and is not written, so a request with both integers at zero
		  /// serializes to no bytes.
		  /// </summary>
		  private int _goodId;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(1, IsRequired = false, Name="goodId", DataFormat = DataFormat.TwosComplement)]
		  public int goodId
		  {
		    get { return _goodId; }
		    set { _goodId = value; }
		  }
		  private int _num;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(2, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
		  public int num
		  {
		    get { return _num; }
		    set { _num = value; }
		  }
	}
	
	[ProtoContract(Name="SCGetTopTitle")]
	[Serializable]
	public class SCGetTopTitle : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// The default is null, and a null value is left out on write. It stays null after
		  /// reading a reply without field 1, so any use of its members needs a null check.
		  /// </summary>
		  private global::CysaVel.PB.TitleInfo _info = null;
		  [global::System.ComponentModel.DefaultValueAttribute(null)]
		  [ProtoMember(1, IsRequired = false, Name="info", DataFormat = DataFormat.Default)]
		  public global::CysaVel.PB.TitleInfo info
		  {
		    get { return _info; }
		    set { _info = value; }
		  }
	}
}
