/*
 * Sends a list of BlackListInfo entries together with an integer maxSize in a protobuf-net
 * contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenBlackListPage")]
	public class SCOpenBlackListPage : IExtensible {
		/// <summary>
		/// Repeated field 1, filled in place. An empty list writes no bytes.
		/// </summary>
		private readonly List<BlackListInfo> _blackLists = new List<BlackListInfo>();
		[ProtoMember(1, Name=@"blackLists", DataFormat = DataFormat.Default)]
		public List<BlackListInfo> blackLists {
			get { return _blackLists; }
		}
		private int _maxSize = default(int);
		/// <summary>
		/// Travels beside the list and is not compared with blackLists.Count here. 0 is omitted on
		/// write.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"maxSize", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxSize {
			get { return _maxSize; }
			set { _maxSize = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
