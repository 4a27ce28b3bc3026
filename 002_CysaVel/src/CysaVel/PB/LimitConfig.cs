using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitConfig")]
	public class LimitConfig : IExtensible {
		[ProtoContract(Name=@"Type")]
		public enum Type {
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_NUM_WORLD", Value=0)]
			COIN_HONGBAO_MIN_NUM_WORLD = 0,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_NUM_WORLD", Value=1)]
			COIN_HONGBAO_MAX_NUM_WORLD = 1,
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_COST_WORLD", Value=2)]
			COIN_HONGBAO_MIN_COST_WORLD = 2,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_COST_WORLD", Value=3)]
			COIN_HONGBAO_MAX_COST_WORLD = 3,
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_NUM_GUILD", Value=4)]
			COIN_HONGBAO_MIN_NUM_GUILD = 4,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_NUM_GUILD", Value=5)]
			COIN_HONGBAO_MAX_NUM_GUILD = 5,
			[ProtoEnum(Name=@"COIN_HONGBAO_MIN_COST_GUILD", Value=6)]
			COIN_HONGBAO_MIN_COST_GUILD = 6,
			[ProtoEnum(Name=@"COIN_HONGBAO_MAX_COST_GUILD", Value=7)]
			COIN_HONGBAO_MAX_COST_GUILD = 7,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_NUM_WORLD", Value=8)]
			RUBY_HONGBAO_MIN_NUM_WORLD = 8,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_NUM_WORLD", Value=9)]
			RUBY_HONGBAO_MAX_NUM_WORLD = 9,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_COST_WORLD", Value=10)]
			RUBY_HONGBAO_MIN_COST_WORLD = 10,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_COST_WORLD", Value=11)]
			RUBY_HONGBAO_MAX_COST_WORLD = 11,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_NUM_GUILD", Value=12)]
			RUBY_HONGBAO_MIN_NUM_GUILD = 12,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_NUM_GUILD", Value=13)]
			RUBY_HONGBAO_MAX_NUM_GUILD = 13,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MIN_COST_GUILD", Value=14)]
			RUBY_HONGBAO_MIN_COST_GUILD = 14,
			[ProtoEnum(Name=@"RUBY_HONGBAO_MAX_COST_GUILD", Value=15)]
			RUBY_HONGBAO_MAX_COST_GUILD = 15,
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
