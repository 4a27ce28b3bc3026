/*
 * A protobuf-net message wrapping one nested XinJueInfo message as field 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCXinJuePromote")]
	public class SCXinJuePromote : global::ProtoBuf.IExtensible
	{
        public SCXinJuePromote() {}
		
		private XinJueInfo _xinJueInfo = null;
		/// <summary>
		/// Starts null and is not written while null, so a reply without it leaves xinJueInfo null
		/// and readers need a null check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="xinJueInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public XinJueInfo xinJueInfo
		{
			get { return _xinJueInfo; }
			set { _xinJueInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
