/*
 * Groups an int cycle under tag 1 with a repeated list of StatisticsOpCode messages under tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"StatisticsCycleInfo")]
	public class StatisticsCycleInfo : IExtensible {
		private int _cycle = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"cycle", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int cycle {
			get { return _cycle; }
			set { _cycle = value; }
		}
		/// <summary>
		/// Readonly and never replaced: decoding appends StatisticsOpCode items, and each item is
		/// written as its own length-prefixed tag-2 entry in list order.
		/// </summary>
		private readonly List<StatisticsOpCode> _statisticsOpCodeList = new List<StatisticsOpCode>();
		[ProtoMember(2, Name=@"statisticsOpCodeList", DataFormat = DataFormat.Default)]
		public List<StatisticsOpCode> statisticsOpCodeList {
			get { return _statisticsOpCodeList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
