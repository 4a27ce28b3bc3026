/*
 * Single boolean message holding the showTitle flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCChangeShowTitle")]
	public class SCChangeShowTitle : IExtensible {
		private bool _showTitle = default(bool);
		/// <summary>
		/// false is the default and is omitted, so a message with showTitle false encodes to zero
		/// bytes and reads back as false.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"showTitle", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool showTitle {
			get { return _showTitle; }
			set { _showTitle = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
