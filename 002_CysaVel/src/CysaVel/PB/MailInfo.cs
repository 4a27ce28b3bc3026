/*
 * Describes one mail entry: the readState and getState flags, title, sender, send time, an
 * attachment list, a mail id and body text under tags 1 to 8. Attachments form a repeated
 * SelectedItem list. Both flags default to false, so only flags that are set travel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"MailInfo")]
	public class MailInfo : IExtensible {
		private bool _readState = default(bool);
		[ProtoMember(1, IsRequired=false, Name=@"readState", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool readState {
			get { return _readState; }
			set { _readState = value; }
		}
		private string _title = "";
		[ProtoMember(2, IsRequired=false, Name=@"title", DataFormat = DataFormat.Default), DefaultValue("")]
		public string title {
			get { return _title; }
			set { _title = value; }
		}
		private string _sender = "";
		[ProtoMember(3, IsRequired=false, Name=@"sender", DataFormat = DataFormat.Default), DefaultValue("")]
		public string sender {
			get { return _sender; }
			set { _sender = value; }
		}
		private long _sendTime = default(long);
		/// <summary>
		/// sendTime is a 64-bit varint. This class fixes no unit for it, only that 0 is the unset
		/// value and is not written.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"sendTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long sendTime {
			get { return _sendTime; }
			set { _sendTime = value; }
		}
		/// <summary>
		/// Readonly, so it is never null. A reader adds each attachment into this same list, so
		/// merging into an existing instance appends to what it already held.
		/// </summary>
		private readonly List<SelectedItem> _attachment = new List<SelectedItem>();
		[ProtoMember(5, Name=@"attachment", DataFormat = DataFormat.Default)]
		public List<SelectedItem> attachment {
			get { return _attachment; }
		}
		private bool _getState = default(bool);
		[ProtoMember(6, IsRequired=false, Name=@"getState", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool getState {
			get { return _getState; }
			set { _getState = value; }
		}
		private long _mailId = default(long);
		/// <summary>
		/// mailId is a long varint at tag 7, placed after the attachments. Zero is treated as
		/// absent.
		/// </summary>
		[ProtoMember(7, IsRequired=false, Name=@"mailId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long mailId {
			get { return _mailId; }
			set { _mailId = value; }
		}
		private string _content = "";
		[ProtoMember(8, IsRequired=false, Name=@"content", DataFormat = DataFormat.Default), DefaultValue("")]
		public string content {
			get { return _content; }
			set { _content = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
