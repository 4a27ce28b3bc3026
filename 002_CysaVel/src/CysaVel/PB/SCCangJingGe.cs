/*
 * Combines a repeated list of CangJingGeInfo entries with one optional UnionDonateInfo, under tags
 * 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCCangJingGe")]
	public class SCCangJingGe : IExtensible {
		/// <summary>
		/// Each entry is read by appending to this list, in wire order.
		/// </summary>
		private readonly List<CangJingGeInfo> _Infos = new List<CangJingGeInfo>();
		[ProtoMember(1, Name=@"Infos", DataFormat = DataFormat.Default)]
		public List<CangJingGeInfo> Infos {
			get { return _Infos; }
		}
		private UnionDonateInfo _DonateInfo = null;
		/// <summary>
		/// Null unless the sender wrote tag 2.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"DonateInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public UnionDonateInfo DonateInfo {
			get { return _DonateInfo; }
			set { _DonateInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
