/*
 * Declares the heartbeat request and reply, each a flat set of optional 64-bit values. CSHeartBeat
 * holds eleven longs on tags 1 to 11. SCHeartBeat holds twelve: its tags 2 to 11 carry the same
 * names as in the request, its tag 1 is serverTime instead of clientTime, and its clientTime moves
 * to tag 12. Since protobuf matches fields only by tag, code that copies values from one class to
 * the other must go by property name. Nothing here computes or checks the values; they are stored
 * and written exactly as set.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHeartBeat")]
    public class CSHeartBeat : global::ProtoBuf.IExtensible
    {
        public CSHeartBeat() { }

        // clientTime = 1
        // gatewayDispatcherTime = 2
        // gatewayInvokeTime = 3
        // gateway2SceneTime = 4
        // sceneDispatcherTime = 5
        // sceneInProcessTime = 6
        // sceneTickTime = 7
        // scene2GatewayInQueueTime = 8
        // scene2GatewayTime = 9
        // back2GatewayDispatcherTime = 10
        // back2GatewayInvokeTime = 11

        private long _clientTime = default(long);

        /// <summary>
        /// Tag 1 here but tag 12 in SCHeartBeat. If CSHeartBeat bytes were decoded as SCHeartBeat,
        /// this value would land in serverTime and clientTime would read 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"clientTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long clientTime
        {
            get { return _clientTime; }
            set { _clientTime = value; }
        }


        private long _gatewayDispatcherTime = default(long);

        /// <summary>
        /// Tags 2 through 11 match in both heartbeat classes. A value set here is therefore read
        /// back under the same property name even if the bytes are decoded as SCHeartBeat.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gatewayDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gatewayDispatcherTime
        {
            get { return _gatewayDispatcherTime; }
            set { _gatewayDispatcherTime = value; }
        }


        private long _gatewayInvokeTime = default(long);

        /// <summary>
        /// Each long is written only when it is non-zero. A heartbeat with just clientTime set
        /// costs one key byte plus the varint of that single value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gatewayInvokeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gatewayInvokeTime
        {
            get { return _gatewayInvokeTime; }
            set { _gatewayInvokeTime = value; }
        }


        private long _gateway2SceneTime = default(long);

        /// <summary>
        /// TwosComplement stores each long as a varint of its bits. A value of 1,000,000,000,000
        /// needs 40 bits and so six bytes, while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gateway2SceneTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gateway2SceneTime
        {
            get { return _gateway2SceneTime; }
            set { _gateway2SceneTime = value; }
        }


        private long _sceneDispatcherTime = default(long);

        /// <summary>
        /// Fields here do not depend on one another, and setting one never clears or adjusts the
        /// rest. A caller that reuses an instance must reset any value it does not want to send
        /// again.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sceneDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneDispatcherTime
        {
            get { return _sceneDispatcherTime; }
            set { _sceneDispatcherTime = value; }
        }


        private long _sceneInProcessTime = default(long);

        /// <summary>
        /// Every tag in this class is below 16, so each key fits in one byte. For example, tag 6
        /// with the varint wire type becomes the key byte 0x30.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"sceneInProcessTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneInProcessTime
        {
            get { return _sceneInProcessTime; }
            set { _sceneInProcessTime = value; }
        }


        private long _sceneTickTime = default(long);

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sceneTickTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneTickTime
        {
            get { return _sceneTickTime; }
            set { _sceneTickTime = value; }
        }


        private long _scene2GatewayInQueueTime = default(long);

        /// <summary>
        /// The tag-8 and tag-9 values are independent longs. Nothing orders or compares them, so a
        /// later field may hold a smaller value without any error being raised.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"scene2GatewayInQueueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scene2GatewayInQueueTime
        {
            get { return _scene2GatewayInQueueTime; }
            set { _scene2GatewayInQueueTime = value; }
        }


        private long _scene2GatewayTime = default(long);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"scene2GatewayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scene2GatewayTime
        {
            get { return _scene2GatewayTime; }
            set { _scene2GatewayTime = value; }
        }


        private long _back2GatewayDispatcherTime = default(long);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"back2GatewayDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long back2GatewayDispatcherTime
        {
            get { return _back2GatewayDispatcherTime; }
            set { _back2GatewayDispatcherTime = value; }
        }


        private long _back2GatewayInvokeTime = default(long);

        /// <summary>
        /// Tag 11 is the last field declared on the request. A tag 12 or higher sent by a peer is
        /// kept in extensionObject rather than mapped to a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"back2GatewayInvokeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long back2GatewayInvokeTime
        {
            get { return _back2GatewayInvokeTime; }
            set { _back2GatewayInvokeTime = value; }
        }

        /// <summary>
        /// Unknown tags are stored here on read and written back out on serialize, so forwarding a
        /// decoded instance keeps fields this contract does not name.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Twelve optional longs, all zero on construction, so a fresh instance writes nothing. Nothing
    /// in this class fills serverTime or clientTime; the code that builds the reply has to set
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHeartBeat")]
    public class SCHeartBeat : global::ProtoBuf.IExtensible
    {
        public SCHeartBeat() { }

        // serverTime = 1
        // gatewayDispatcherTime = 2
        // gatewayInvokeTime = 3
        // gateway2SceneTime = 4
        // sceneDispatcherTime = 5
        // sceneInProcessTime = 6
        // sceneTickTime = 7
        // scene2GatewayInQueueTime = 8
        // scene2GatewayTime = 9
        // back2GatewayDispatcherTime = 10
        // back2GatewayInvokeTime = 11
        // clientTime = 12

        private long _serverTime = default(long);

        /// <summary>
        /// Takes tag 1, which the request uses for clientTime. A request's bytes decoded as this
        /// class would therefore show the request's clientTime here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }


        private long _gatewayDispatcherTime = default(long);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gatewayDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gatewayDispatcherTime
        {
            get { return _gatewayDispatcherTime; }
            set { _gatewayDispatcherTime = value; }
        }


        private long _gatewayInvokeTime = default(long);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gatewayInvokeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gatewayInvokeTime
        {
            get { return _gatewayInvokeTime; }
            set { _gatewayInvokeTime = value; }
        }


        private long _gateway2SceneTime = default(long);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gateway2SceneTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gateway2SceneTime
        {
            get { return _gateway2SceneTime; }
            set { _gateway2SceneTime = value; }
        }


        private long _sceneDispatcherTime = default(long);

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sceneDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneDispatcherTime
        {
            get { return _sceneDispatcherTime; }
            set { _sceneDispatcherTime = value; }
        }


        private long _sceneInProcessTime = default(long);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"sceneInProcessTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneInProcessTime
        {
            get { return _sceneInProcessTime; }
            set { _sceneInProcessTime = value; }
        }


        private long _sceneTickTime = default(long);

        /// <summary>
        /// As with every field here, zero and absent are the same. A stage value that is exactly 0
        /// does not appear on the wire and cannot be told apart from an unset one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sceneTickTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sceneTickTime
        {
            get { return _sceneTickTime; }
            set { _sceneTickTime = value; }
        }


        private long _scene2GatewayInQueueTime = default(long);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"scene2GatewayInQueueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scene2GatewayInQueueTime
        {
            get { return _scene2GatewayInQueueTime; }
            set { _scene2GatewayInQueueTime = value; }
        }


        private long _scene2GatewayTime = default(long);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"scene2GatewayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scene2GatewayTime
        {
            get { return _scene2GatewayTime; }
            set { _scene2GatewayTime = value; }
        }


        private long _back2GatewayDispatcherTime = default(long);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"back2GatewayDispatcherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long back2GatewayDispatcherTime
        {
            get { return _back2GatewayDispatcherTime; }
            set { _back2GatewayDispatcherTime = value; }
        }


        private long _back2GatewayInvokeTime = default(long);

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"back2GatewayInvokeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long back2GatewayInvokeTime
        {
            get { return _back2GatewayInvokeTime; }
            set { _back2GatewayInvokeTime = value; }
        }

        private long _clientTime = default(long);

        /// <summary>
        /// Tag 12 exists only in the reply. A CSHeartBeat reading these bytes would keep this value
        /// in its extension object and take serverTime as its own clientTime.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"clientTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long clientTime
        {
            get { return _clientTime; }
            set { _clientTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
