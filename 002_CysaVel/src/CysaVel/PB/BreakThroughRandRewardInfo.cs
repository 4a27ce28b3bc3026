/*
 * Defines a protobuf-net message that pairs a level with a random reward count, both optional
 * varint integers that default to 0.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name = @"BreakThroughRandRewardInfo")]
    public class BreakThroughRandRewardInfo : IExtensible
    {
        private int _level;
        private int _randRewardCount;
        /// <summary>
        /// Keeps unknown wire fields so they are written back on the next serialize.
        /// </summary>
        private IExtension extensionObject;

        [System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// A count of 0 is not written at all because of the DefaultValue, so a reader cannot tell
        /// an explicit 0 from an absent field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"randRewardCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int randRewardCount
        {
            get { return _randRewardCount; }
            set { _randRewardCount = value; }
        }

        #region IExtensible

        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
