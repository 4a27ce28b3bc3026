/*
 * Defines two protobuf-net contracts with identical layouts: eleven 64-bit integer fields numbered
 * 1 to 11 and one 32-bit integer at field 12. Their tags, types and data formats match member for
 * member, so bytes written from one class can be read into the other and every value lands in the
 * same property. Each field is optional with a zero default, so only non-zero values take space on
 * the wire. Unknown tags are kept in the extension object rather than dropped.
 */
using System;
using ProtoBuf;
namespace CysaVel.PB{
	[ProtoContract(Name="CSGatewayBeat")]
	[Serializable]
	public class CSGatewayBeat : IExtensible
	{
		/// <summary>
		/// Lazily filled store for tags this contract does not declare. It lets fields sent by a
		/// peer that knows more of them pass through unchanged when the message is written back
		/// out.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// TwosComplement writes a plain varint, so 300 becomes the key byte 0x08 followed by
		  /// 0xAC 0x02. Any negative value costs ten bytes because it is sign-extended to 64 bits.
		  /// A value of zero matches the default and is left out entirely.
		  /// </summary>
		  private long _clientTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(1, IsRequired = false, Name="clientTime", DataFormat = DataFormat.TwosComplement)]
		  public long clientTime
		  {
		    get { return _clientTime; }
		    set { _clientTime = value; }
		  }
		  /// <summary>
		  /// The key byte for this field is (2 &lt;&lt; 3) | 0 = 0x10, the varint wire type. Every
		  /// tag here is 15 or lower, so each key fits in one byte.
		  /// </summary>
		  private long _gatewayDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(2, IsRequired = false, Name="gatewayDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long gatewayDispatcherTime
		  {
		    get { return _gatewayDispatcherTime; }
		    set { _gatewayDispatcherTime = value; }
		  }
		  private long _gatewayInvokeTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(3, IsRequired = false, Name="gatewayInvokeTime", DataFormat = DataFormat.TwosComplement)]
		  public long gatewayInvokeTime
		  {
		    get { return _gatewayInvokeTime; }
		    set { _gatewayInvokeTime = value; }
		  }
		  private long _gateway2SceneTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(4, IsRequired = false, Name="gateway2SceneTime", DataFormat = DataFormat.TwosComplement)]
		  public long gateway2SceneTime
		  {
		    get { return _gateway2SceneTime; }
		    set { _gateway2SceneTime = value; }
		  }
		  /// <summary>
		  /// Setters do no validation, so any long is stored and sent as given, including negative
		  /// or out-of-order values.
		  /// </summary>
		  private long _sceneDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(5, IsRequired = false, Name="sceneDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneDispatcherTime
		  {
		    get { return _sceneDispatcherTime; }
		    set { _sceneDispatcherTime = value; }
		  }
		  private long _sceneInProcessTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(6, IsRequired = false, Name="sceneInProcessTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneInProcessTime
		  {
		    get { return _sceneInProcessTime; }
		    set { _sceneInProcessTime = value; }
		  }
		  private long _sceneTickTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(7, IsRequired = false, Name="sceneTickTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneTickTime
		  {
		    get { return _sceneTickTime; }
		    set { _sceneTickTime = value; }
		  }
		  /// <summary>
		  /// Fields 8 and 9 have the same numbers in both classes. Renumbering either one in only
		  /// one class would break reading one message as the other.
		  /// </summary>
		  private long _scene2GatewayInQueueTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(8, IsRequired = false, Name="scene2GatewayInQueueTime", DataFormat = DataFormat.TwosComplement)]
		  public long scene2GatewayInQueueTime
		  {
		    get { return _scene2GatewayInQueueTime; }
		    set { _scene2GatewayInQueueTime = value; }
		  }
		  private long _scene2GatewayTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(9, IsRequired = false, Name="scene2GatewayTime", DataFormat = DataFormat.TwosComplement)]
		  public long scene2GatewayTime
		  {
		    get { return _scene2GatewayTime; }
		    set { _scene2GatewayTime = value; }
		  }
		  /// <summary>
		  /// The key byte for field 10 is (10 &lt;&lt; 3) | 0 = 0x50.
		  /// </summary>
		  private long _back2GatewayDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(10, IsRequired = false, Name="back2GatewayDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long back2GatewayDispatcherTime
		  {
		    get { return _back2GatewayDispatcherTime; }
		    set { _back2GatewayDispatcherTime = value; }
		  }
		  private long _back2GatewayInvokeTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(11, IsRequired = false, Name="back2GatewayInvokeTime", DataFormat = DataFormat.TwosComplement)]
		  public long back2GatewayInvokeTime
		  {
		    get { return _back2GatewayInvokeTime; }
		    set { _back2GatewayInvokeTime = value; }
		  }
		  /// <summary>
		  /// This is the only 32-bit member. A negative value still takes ten bytes, because
		  /// TwosComplement sign-extends an int32 to 64 bits on the wire, and an absent field reads
		  /// back as zero.
		  /// </summary>
		  private int _sceneType;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(12, IsRequired = false, Name="sceneType", DataFormat = DataFormat.TwosComplement)]
		  public int sceneType
		  {
		    get { return _sceneType; }
		    set { _sceneType = value; }
		  }
		
	}
	
	/// <summary>
	/// Mirrors the layout above member for member, with the same numbers, names, types and formats.
	/// A change to one contract needs the same change in the other for the two to stay
	/// interchangeable.
	/// </summary>
	[ProtoContract(Name="SCGatewayBeat")]
	[Serializable]
	public class SCGatewayBeat : IExtensible
	{
		/// <summary>
		/// This store is separate from the other class's extension store, so unknown tags read into
		/// one instance stay with that instance.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// Defaults are not written, so an absent field leaves the backing field at zero on
		  /// deserialization. A zero sent on purpose and a missing value therefore look the same.
		  /// </summary>
		  private long _clientTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(1, IsRequired = false, Name="clientTime", DataFormat = DataFormat.TwosComplement)]
		  public long clientTime
		  {
		    get { return _clientTime; }
		    set { _clientTime = value; }
		  }
		  private long _gatewayDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(2, IsRequired = false, Name="gatewayDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long gatewayDispatcherTime
		  {
		    get { return _gatewayDispatcherTime; }
		    set { _gatewayDispatcherTime = value; }
		  }
		  private long _gatewayInvokeTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(3, IsRequired = false, Name="gatewayInvokeTime", DataFormat = DataFormat.TwosComplement)]
		  public long gatewayInvokeTime
		  {
		    get { return _gatewayInvokeTime; }
		    set { _gatewayInvokeTime = value; }
		  }
		  private long _gateway2SceneTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(4, IsRequired = false, Name="gateway2SceneTime", DataFormat = DataFormat.TwosComplement)]
		  public long gateway2SceneTime
		  {
		    get { return _gateway2SceneTime; }
		    set { _gateway2SceneTime = value; }
		  }
		  private long _sceneDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(5, IsRequired = false, Name="sceneDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneDispatcherTime
		  {
		    get { return _sceneDispatcherTime; }
		    set { _sceneDispatcherTime = value; }
		  }
		  /// <summary>
		  /// Like every long here, this field has no range check, and the full signed 64-bit range
		  /// round-trips.
		  /// </summary>
		  private long _sceneInProcessTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(6, IsRequired = false, Name="sceneInProcessTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneInProcessTime
		  {
		    get { return _sceneInProcessTime; }
		    set { _sceneInProcessTime = value; }
		  }
		  private long _sceneTickTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(7, IsRequired = false, Name="sceneTickTime", DataFormat = DataFormat.TwosComplement)]
		  public long sceneTickTime
		  {
		    get { return _sceneTickTime; }
		    set { _sceneTickTime = value; }
		  }
		  private long _scene2GatewayInQueueTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(8, IsRequired = false, Name="scene2GatewayInQueueTime", DataFormat = DataFormat.TwosComplement)]
		  public long scene2GatewayInQueueTime
		  {
		    get { return _scene2GatewayInQueueTime; }
		    set { _scene2GatewayInQueueTime = value; }
		  }
		  private long _scene2GatewayTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(9, IsRequired = false, Name="scene2GatewayTime", DataFormat = DataFormat.TwosComplement)]
		  public long scene2GatewayTime
		  {
		    get { return _scene2GatewayTime; }
		    set { _scene2GatewayTime = value; }
		  }
		  private long _back2GatewayDispatcherTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(10, IsRequired = false, Name="back2GatewayDispatcherTime", DataFormat = DataFormat.TwosComplement)]
		  public long back2GatewayDispatcherTime
		  {
		    get { return _back2GatewayDispatcherTime; }
		    set { _back2GatewayDispatcherTime = value; }
		  }
		  /// <summary>
		  /// Field 11 is the last long, and its key byte is (11 &lt;&lt; 3) | 0 = 0x58.
		  /// </summary>
		  private long _back2GatewayInvokeTime;
		  [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		  [ProtoMember(11, IsRequired = false, Name="back2GatewayInvokeTime", DataFormat = DataFormat.TwosComplement)]
		  public long back2GatewayInvokeTime
		  {
		    get { return _back2GatewayInvokeTime; }
		    set { _back2GatewayInvokeTime = value; }
		  }
		  /// <summary>
		  /// Tag 12, the int type and the format match the request class, so a value set there
		  /// reads back here unchanged when the same bytes are parsed.
		  /// </summary>
		  private int _sceneType;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(12, IsRequired = false, Name="sceneType", DataFormat = DataFormat.TwosComplement)]
		  public int sceneType
		  {
		    get { return _sceneType; }
		    set { _sceneType = value; }
		  }
		
	}
}
