/*
 * Declares no fields of its own and carries the nested Type enum. Its sixteen members name minimum
 * and maximum NUM and COST limits for COIN and RUBY, each in WORLD and GUILD variants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitConfig")]
	public class LimitConfig : IExtensible {
		/// <summary>
		/// Wire values are fixed by the ProtoEnum Value, not by declaration order. The GUILD
		/// members take 0 to 7 (COIN 0 to 3, RUBY 4 to 7) and the WORLD members take 8 to 15 (COIN
		/// 8 to 11, RUBY 12 to 15), so COIN_HONGBAO_MIN_COST_WORLD is sent as 10.
		/// </summary>
		[ProtoContract(Name=@"Type")]
		public enum Type {
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_NUM_WORLD", Value=8)]
			COIN_HONGBAO_MIN_NUM_WORLD = 8,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_NUM_WORLD", Value=9)]
			COIN_HONGBAO_MAX_NUM_WORLD = 9,
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_COST_WORLD", Value=10)]
			COIN_HONGBAO_MIN_COST_WORLD = 10,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_COST_WORLD", Value=11)]
			COIN_HONGBAO_MAX_COST_WORLD = 11,
			/// <summary>
			/// COIN_HONGBAO_MIN_NUM_GUILD has value 0, the C# default for this enum, so an
			/// uninitialised Type variable equals it.
			/// </summary>
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_NUM_GUILD", Value=0)]
			COIN_HONGBAO_MIN_NUM_GUILD = 0,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_NUM_GUILD", Value=1)]
			COIN_HONGBAO_MAX_NUM_GUILD = 1,
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_COST_GUILD", Value=2)]
			COIN_HONGBAO_MIN_COST_GUILD = 2,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_COST_GUILD", Value=3)]
			COIN_HONGBAO_MAX_COST_GUILD = 3,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_NUM_WORLD", Value=12)]
			RUBY_HONGBAO_MIN_NUM_WORLD = 12,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_NUM_WORLD", Value=13)]
			RUBY_HONGBAO_MAX_NUM_WORLD = 13,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_COST_WORLD", Value=14)]
			RUBY_HONGBAO_MIN_COST_WORLD = 14,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_COST_WORLD", Value=15)]
			RUBY_HONGBAO_MAX_COST_WORLD = 15,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_NUM_GUILD", Value=4)]
			RUBY_HONGBAO_MIN_NUM_GUILD = 4,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_NUM_GUILD", Value=5)]
			RUBY_HONGBAO_MAX_NUM_GUILD = 5,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_COST_GUILD", Value=6)]
			RUBY_HONGBAO_MIN_COST_GUILD = 6,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_COST_GUILD", Value=7)]
			RUBY_HONGBAO_MAX_COST_GUILD = 7,
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
