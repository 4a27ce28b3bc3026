/*
 * A protobuf-net message with three optional fields: a long playerId (tag 1) and two ints,
 * stepType (tag 2) and uiType (tag 3).
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSRequestChampionsZhenRong")]
	public class CSRequestChampionsZhenRong : global::ProtoBuf.IExtensible
	{
		public CSRequestChampionsZhenRong() {}
		
		private long _playerId;
		/// <summary>
		/// Each field here is skipped on write when it is zero, so a request naming playerId 0
		/// decodes the same as one with no playerId.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _stepType;
		/// <summary>
		/// The tag numbers, not the property names, identify fields in the binary format; renaming
		/// stepType or uiType keeps the wire format, but changing their numbers does not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="stepType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int stepType
		{
			get { return _stepType; }
			set { _stepType = value; }
		}

		private int _uiType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="uiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int uiType
		{
			get { return _uiType; }
			set { _uiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
