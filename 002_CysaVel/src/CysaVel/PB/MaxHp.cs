/*
 * Protobuf-net message holding four float components of a hero's maximum HP: baseHp,
 * baseIncrement, basePercent and baseRide. HeroProp embeds it as field 22. It only stores these
 * components; how they combine into a final value is not computed here.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"MaxHp")]
    public class MaxHp : IExtensible
    {
        public MaxHp() {}
        
        private float _baseHp;
        private float _baseIncrement;
        private float _basePercent;
        private float _baseRide;
        private IExtension extensionObject;

        /// <summary>
        /// Each component is a FixedSize float with default 0, so a component set to 0 is not sent,
        /// and a nonzero one costs five bytes: one tag byte and four value bytes.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(1, IsRequired = false, Name=@"baseHp", DataFormat = DataFormat.FixedSize)]
        public float baseHp
        {
            get { return _baseHp; }
            set { _baseHp = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(2, IsRequired = false, Name=@"baseIncrement", DataFormat = DataFormat.FixedSize)]
        public float baseIncrement
        {
            get { return _baseIncrement; }
            set { _baseIncrement = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(3, IsRequired = false, Name=@"basePercent", DataFormat = DataFormat.FixedSize)]
        public float basePercent
        {
            get { return _basePercent; }
            set { _basePercent = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name=@"baseRide", DataFormat = DataFormat.FixedSize)]
        public float baseRide
        {
            get { return _baseRide; }
            set { _baseRide = value; }
        }

        /// <summary>
        /// Lets unknown fields read from the wire survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
