/*
 * A protobuf-net message with two string fields: oldPlayerType as tag 1 and newPlayerType as tag
 * 2.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetPlayerTypeInfo")]
	public class SCGetPlayerTypeInfo : global::ProtoBuf.IExtensible
	{
        public SCGetPlayerTypeInfo() {}
		
		private string _oldPlayerType = string.Empty;
		/// <summary>
		/// Both strings start empty and declare an empty default, so an empty value is omitted on
		/// write and a missing field decodes as empty rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="oldPlayerType", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
		public string oldPlayerType
		{
			get { return _oldPlayerType; }
			set { _oldPlayerType = value; }
		}

		private string _newPlayerType = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="newPlayerType", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
		public string newPlayerType
		{
			get { return _newPlayerType; }
			set { _newPlayerType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
