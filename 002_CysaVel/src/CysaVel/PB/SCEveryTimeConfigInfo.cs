/*
 * Protobuf-net message of numeric settings: a repeated integer list on field 1, three integers on
 * fields 2, 4 and 5, and a float on field 3. Wire order follows these field numbers, not the order
 * in which the backing fields are declared. Scalar members equal to their DefaultValue are not
 * written, so a receiver sees 0 both for an explicit zero and for a missing field. The list has no
 * setter and is filled in place while decoding.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="SCEveryTimeConfigInfo")]
    public class SCEveryTimeConfigInfo : IExtensible
    {
        private int _mmoSimpleModelMaxCount;
        private float _delayedClearModelListTime;
        private int _sameHeroIdMaxCount;
        private int _tongxuanLevelSection;
        private IExtension extensionObject;
        /// <summary>
        /// The list is getter-only. IsPacked is not set, so each element is written with its own
        /// tag followed by a varint. Element order and duplicates are kept exactly as they arrive.
        /// </summary>
        private readonly List<int> _mmoShowMaxModelCount = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="mmoShowMaxModelCount", DataFormat=DataFormat.TwosComplement)]
        public List<int> mmoShowMaxModelCount
        {
            get
            {
                return this._mmoShowMaxModelCount;
            }
        }

        /// <summary>
        /// The value is a varint and is omitted when it is 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="mmoSimpleModelMaxCount", DataFormat=DataFormat.TwosComplement)]
        public int mmoSimpleModelMaxCount
        {
            get
            {
                return this._mmoSimpleModelMaxCount;
            }
            set
            {
                this._mmoSimpleModelMaxCount = value;
            }
        }

        /// <summary>
        /// With FixedSize the float is written as four little-endian bytes whatever its value. For
        /// example, 1.5 costs one tag byte plus four data bytes, while 0f is not written at all.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="delayedClearModelListTime", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float delayedClearModelListTime
        {
            get
            {
                return this._delayedClearModelListTime;
            }
            set
            {
                this._delayedClearModelListTime = value;
            }
        }

        /// <summary>
        /// This varint integer on field 4 is skipped when it is 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="sameHeroIdMaxCount", DataFormat=DataFormat.TwosComplement)]
        public int sameHeroIdMaxCount
        {
            get
            {
                return this._sameHeroIdMaxCount;
            }
            set
            {
                this._sameHeroIdMaxCount = value;
            }
        }

        /// <summary>
        /// This varint integer on field 5 is skipped when it is 0, and a negative value takes ten
        /// bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="tongxuanLevelSection", DataFormat=DataFormat.TwosComplement)]
        public int tongxuanLevelSection
        {
            get
            {
                return this._tongxuanLevelSection;
            }
            set
            {
                this._tongxuanLevelSection = value;
            }
        }
    }
}
