/*
 * Protobuf-net message returning a repeated list of RubyExchangeInfo at tag 1, plus an extension
 * store for unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetRubyExchageList")]
	public class SCGetRubyExchageList : IExtensible {
		/// <summary>
		/// Always non-null; protobuf-net appends each decoded RubyExchangeInfo, and the list stays
		/// empty when tag 1 is missing.
		/// </summary>
		private readonly List<RubyExchangeInfo> _rubyExchanges = new List<RubyExchangeInfo>();
		[ProtoMember(1, Name=@"rubyExchanges", DataFormat = DataFormat.Default)]
		public List<RubyExchangeInfo> rubyExchanges {
			get { return _rubyExchanges; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
