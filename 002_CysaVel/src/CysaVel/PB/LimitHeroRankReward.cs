/*
 * Groups begin and end ints, a lowPoint int and a repeated list of SingleObject entries as fields
 * 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitHeroRankReward")]
	public class LimitHeroRankReward : IExtensible {
		/// <summary>
		/// begin and end are independent optional ints. Nothing here requires begin &lt;= end, and
		/// either one at 0 is left off the wire and reads back as 0.
		/// </summary>
		private int _begin = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"begin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int begin {
			get { return _begin; }
			set { _begin = value; }
		}
		private int _end = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"end", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int end {
			get { return _end; }
			set { _end = value; }
		}
		private int _lowPoint = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"lowPoint", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int lowPoint {
			get { return _lowPoint; }
			set { _lowPoint = value; }
		}
		/// <summary>
		/// The list is created with the object and exposed only through a getter, so it is never
		/// null. Deserialization appends each field-4 entry to it in arrival order.
		/// </summary>
		private readonly List<SingleObject> _singleObject = new List<SingleObject>();
		[ProtoMember(4, Name=@"singleObject", DataFormat = DataFormat.Default)]
		public List<SingleObject> singleObject {
			get { return _singleObject; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
