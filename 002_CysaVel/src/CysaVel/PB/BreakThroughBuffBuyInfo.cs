/*
 * Defines a protobuf-net message with a level and two repeated fields: int buff ids and bool
 * states.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name = @"BreakThroughBuffBuyInfo")]
    public class BreakThroughBuffBuyInfo : IExtensible
    {
        private int _level;
        /// <summary>
        /// The two lists are separate repeated fields, and nothing here keeps their lengths equal.
        /// Any pairing by index is up to the code that fills them.
        /// </summary>
        private readonly List<int> _canBuyBuffIds = new List<int>();
        private readonly List<bool> _haveBuyStates = new List<bool>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Without IsPacked, each element is written with its own tag. Getter-only lists are filled
        /// in place on read, so new entries are appended to any already present.
        /// </summary>
        [ProtoMember(2, Name = @"canBuyBuffIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> canBuyBuffIds
        {
            get { return _canBuyBuffIds; }
        }

        [ProtoMember(3, Name = @"haveBuyStates", DataFormat = DataFormat.Default)]
        public List<bool> haveBuyStates
        {
            get { return _haveBuyStates; }
        }

        #region IExtensible

        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

}
