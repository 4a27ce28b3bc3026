/*
 * Carries login account fields as a protobuf-net message. The strings under tags 1, 2 and 4 start
 * empty and loginType under tag 3 starts at zero, so a fresh instance has no null fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"AccountInfo")]
	public class AccountInfo : IExtensible {
		private string _loginId = "";
		[ProtoMember(1, IsRequired=false, Name=@"loginId", DataFormat = DataFormat.Default), DefaultValue("")]
		public string loginId {
			get { return _loginId; }
			set { _loginId = value; }
		}
		private string _loginKey = "";
		[ProtoMember(2, IsRequired=false, Name=@"loginKey", DataFormat = DataFormat.Default), DefaultValue("")]
		public string loginKey {
			get { return _loginKey; }
			set { _loginKey = value; }
		}
		private int _loginType = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so a negative loginType takes ten
		/// bytes. A value equal to its DefaultValue, here 0, is left out of the output.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"loginType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int loginType {
			get { return _loginType; }
			set { _loginType = value; }
		}
		private string _sdkUserId = "";
		[ProtoMember(4, IsRequired=false, Name=@"sdkUserId", DataFormat = DataFormat.Default), DefaultValue("")]
		public string sdkUserId {
			get { return _sdkUserId; }
			set { _sdkUserId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
