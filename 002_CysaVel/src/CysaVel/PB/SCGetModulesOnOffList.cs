/*
 * Protobuf-net message returning a repeated list of ModulesOnOff at tag 1, plus an extension
 * store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetModulesOnOffList")]
	public class SCGetModulesOnOffList : IExtensible {
		/// <summary>
		/// Readonly with no setter, so it is never null; decoded entries are appended in wire
		/// order, and an empty message yields an empty list.
		/// </summary>
		private readonly List<ModulesOnOff> _modulesOnOffList = new List<ModulesOnOff>();
		[ProtoMember(1, Name=@"modulesOnOffList", DataFormat = DataFormat.Default)]
		public List<ModulesOnOff> modulesOnOffList {
			get { return _modulesOnOffList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
