/*
 * Defines a protobuf-net message with a star bonus, a base point value and a list of float point
 * bonuses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name = @"BreakThroughPointStarInfo")]
    public class BreakThroughPointStarInfo : IExtensible
    {
        private int _starPlus;
        /// <summary>
        /// Declared before basePoint but tagged 3. The wire format and compatibility follow tag
        /// numbers, not the order of fields or properties.
        /// </summary>
        private readonly List<float> _pointPlus = new List<float>();
        private int _basePoint;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"starPlus", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int starPlus
        {
            get { return _starPlus; }
            set { _starPlus = value; }
        }

        [System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"basePoint", DataFormat = DataFormat.TwosComplement)]
        public int basePoint
        {
            get { return _basePoint; }
            set { _basePoint = value; }
        }

        /// <summary>
        /// FixedSize stores each float as four bytes, with one tag per element because IsPacked is
        /// not set. The getter-only list is appended to on read.
        /// </summary>
        [ProtoMember(3, Name = @"pointPlus", DataFormat = DataFormat.FixedSize)]
        public List<float> pointPlus
        {
            get { return _pointPlus; }
        }

        #region IExtensible

        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
