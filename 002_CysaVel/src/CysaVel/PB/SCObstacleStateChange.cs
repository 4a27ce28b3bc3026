/*
 * Reports four optional scalars in a protobuf-net contract: fubenId, obstacle, closeOrOpen and
 * time. Each is written only when non-zero, so a receiver sees 0 both for an explicit zero and for
 * a missing field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCObstacleStateChange")]
	public class SCObstacleStateChange : IExtensible {
		private int _fubenId = default(int);
		/// <summary>
		/// Plain varint int. Negative values would be encoded in ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		private int _obstacle = default(int);
		/// <summary>
		/// 0 is omitted on write and restored as 0 on read.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"obstacle", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int obstacle {
			get { return _obstacle; }
			set { _obstacle = value; }
		}
		private int _closeOrOpen = default(int);
		/// <summary>
		/// Carried as an int rather than a bool, so whatever values the peers agree on travel
		/// unchanged. 0 is never sent.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"closeOrOpen", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int closeOrOpen {
			get { return _closeOrOpen; }
			set { _closeOrOpen = value; }
		}
		private long _time = default(long);
		/// <summary>
		/// A long varint whose default is 0. An absent time therefore reads as 0.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long time {
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
