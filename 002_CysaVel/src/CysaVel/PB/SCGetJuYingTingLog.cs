/*
 * Protobuf-net message carrying a repeated list of JuYiTingLogInfo under the member name Logs at
 * tag 1 and a string Date at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetJuYingTingLog")]
	public class SCGetJuYingTingLog : IExtensible {
		/// <summary>
		/// Readonly and getter-only, so it is never null; decoded log entries are appended in wire
		/// order, and a missing tag gives an empty list.
		/// </summary>
		private readonly List<JuYiTingLogInfo> _Logs = new List<JuYiTingLogInfo>();
		[ProtoMember(1, Name=@"Logs", DataFormat = DataFormat.Default)]
		public List<JuYiTingLogInfo> Logs {
			get { return _Logs; }
		}
		private string _Date = "";
		/// <summary>
		/// An empty string is both the initial value and the DefaultValue, so it is omitted on
		/// write; the class applies no format to the text.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"Date", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Date {
			get { return _Date; }
			set { _Date = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
