/*
 * Protobuf-net message combining two optional nested objects, singleInfo at tag 1 and cycleInfo at
 * tag 2, with three numeric fields at tags 3 to 5. Every field is optional and skipped when it
 * equals its default, so a reply may carry only some of them. The class does not check how the
 * limits relate to each other or to the nested objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetStatisticsInfo")]
	public class SCGetStatisticsInfo : IExtensible {
		private StatisticsSingleInfo _singleInfo = null;
		/// <summary>
		/// Null by default and not serialized when null, so decoding leaves it null unless tag 1 is
		/// present.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"singleInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public StatisticsSingleInfo singleInfo {
			get { return _singleInfo; }
			set { _singleInfo = value; }
		}
		private StatisticsCycleInfo _cycleInfo = null;
		/// <summary>
		/// Independent of singleInfo; either nested object can be present without the other, so
		/// readers must null-check each one.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"cycleInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public StatisticsCycleInfo cycleInfo {
			get { return _cycleInfo; }
			set { _cycleInfo = value; }
		}
		private long _loadingTime = default(long);
		/// <summary>
		/// Long varint with 0 as its DefaultValue, so a zero is not written and an absent field
		/// also reads as 0.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"loadingTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long loadingTime {
			get { return _loadingTime; }
			set { _loadingTime = value; }
		}
		private int _saveMaximum = default(int);
		/// <summary>
		/// A zero is omitted on the wire; a negative value would be encoded in ten bytes because of
		/// TwosComplement.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"saveMaximum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int saveMaximum {
			get { return _saveMaximum; }
			set { _saveMaximum = value; }
		}
		private int _submitNumLimit = default(int);
		/// <summary>
		/// Treated the same way as saveMaximum but set separately; the class does not compare the
		/// two values.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name=@"submitNumLimit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int submitNumLimit {
			get { return _submitNumLimit; }
			set { _submitNumLimit = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
