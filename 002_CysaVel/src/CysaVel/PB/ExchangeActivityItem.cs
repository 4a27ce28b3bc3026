/*
 * Describes one exchange entry as fields 1 to 5: an index, the integers canGetTimes and
 * hasGetTimes, and two repeated SelectedItem lists, costItem and getItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ExchangeActivityItem")]
	public class ExchangeActivityItem : IExtensible {
		private int _index = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int index {
			get { return _index; }
			set { _index = value; }
		}
		private int _canGetTimes = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"canGetTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int canGetTimes {
			get { return _canGetTimes; }
			set { _canGetTimes = value; }
		}
		/// <summary>
		/// canGetTimes and hasGetTimes are independent fields. Nothing in this class keeps
		/// hasGetTimes within canGetTimes, so any comparison happens in the code that reads them.
		/// </summary>
		private int _hasGetTimes = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"hasGetTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hasGetTimes {
			get { return _hasGetTimes; }
			set { _hasGetTimes = value; }
		}
		/// <summary>
		/// Both lists are getter-only and created with the object, so deserializing appends into
		/// them. Reading into an instance that already holds items adds to those items rather than
		/// replacing them.
		/// </summary>
		private readonly List<SelectedItem> _costItem = new List<SelectedItem>();
		[ProtoMember(4, Name=@"costItem", DataFormat = DataFormat.Default)]
		public List<SelectedItem> costItem {
			get { return _costItem; }
		}
		private readonly List<SelectedItem> _getItem = new List<SelectedItem>();
		[ProtoMember(5, Name=@"getItem", DataFormat = DataFormat.Default)]
		public List<SelectedItem> getItem {
			get { return _getItem; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
