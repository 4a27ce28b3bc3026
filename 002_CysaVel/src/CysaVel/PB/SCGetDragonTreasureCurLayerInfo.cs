/*
 * Defines a protobuf-net message describing one layer: its index and scene id, two 64-bit time
 * values, a repeated int list of protection types, and current and total treasure counts. Fields
 * are numbered 1 to 7. protobuf-net orders them by number, not by where the backing fields are
 * declared, which is why protectTypes sits at the top yet is field 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCGetDragonTreasureCurLayerInfo")]
    [Serializable]
    public class SCGetDragonTreasureCurLayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once with the instance and exposed without a setter. Decoded values
        /// are added to it, and it can only be cleared or filled in place.
        /// </summary>
        private readonly List<int> _protectTypes = new List<int>();
        private int _layerIndex;

        /// <summary>
        /// A layerIndex of 0 equals the default and is omitted, so a reader cannot tell index 0
        /// from an unsent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"layerIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int layerIndex
        {
            get { return _layerIndex; }
            set { _layerIndex = value; }
        }
        private int _sceneId;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private long _freeStageEndTime;
        
        /// <summary>
        /// Both time fields are longs that default to 0. A 0 is not written, so a reader sees an
        /// unset time and an explicit 0 the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"freeStageEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long freeStageEndTime
        {
            get { return _freeStageEndTime; }
            set { _freeStageEndTime = value; }
        }
        private long _layerEndTime;
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"layerEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long layerEndTime
        {
            get { return _layerEndTime; }
            set { _layerEndTime = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, Name = @"protectTypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> protectTypes
        {
            get { return _protectTypes; }
        }
        private int _curTreasureCount;
        
        /// <summary>
        /// The two counts are independent ints. Nothing here keeps curTreasureCount at or below
        /// totalTreasureCount.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curTreasureCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curTreasureCount
        {
            get { return _curTreasureCount; }
            set { _curTreasureCount = value; }
        }
        private int _totalTreasureCount;
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"totalTreasureCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalTreasureCount
        {
            get { return _totalTreasureCount; }
            set { _totalTreasureCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
