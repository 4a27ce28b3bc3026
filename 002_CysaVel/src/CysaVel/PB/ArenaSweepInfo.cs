/*
 * Defines a protobuf-net message contract with an optional int gainPoint at tag 1 and an optional
 * bool result at tag 2.
 */
namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaSweepInfo")]
	public class ArenaSweepInfo : global::ProtoBuf.IExtensible
	{
		public ArenaSweepInfo() {}
		private int _gainPoint;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gainPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gainPoint
		{
			get { return _gainPoint; }
			set { _gainPoint = value; }
		}
		/// <summary>
		/// A false result equals its DefaultValue, so it is omitted on write, and a reader cannot
		/// tell false from absent.
		/// </summary>
		private bool _result;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Keeps unknown tags so they survive a decode-then-encode round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
