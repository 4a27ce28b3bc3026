/*
 * Holds one page of UnionListInfo entries together with the paging numbers start, row and
 * totalPage, as a protobuf-net contract. Member numbers 1 to 4 fix the wire layout, so changing a
 * number breaks readers that still expect the old one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenUnionPage")]
	public class SCOpenUnionPage : IExtensible {
		/// <summary>
		/// Getter-only and readonly: deserialization adds decoded entries to this same list, so it
		/// is never null, and an empty list writes no bytes.
		/// </summary>
		private readonly List<UnionListInfo> _unions = new List<UnionListInfo>();
		[ProtoMember(1, Name=@"unions", DataFormat = DataFormat.Default)]
		public List<UnionListInfo> unions {
			get { return _unions; }
		}
		private int _start = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"start", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int start {
			get { return _start; }
			set { _start = value; }
		}
		private int _row = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"row", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int row {
			get { return _row; }
			set { _row = value; }
		}
		private int _totalPage = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"totalPage", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int totalPage {
			get { return _totalPage; }
			set { _totalPage = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
