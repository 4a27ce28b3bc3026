/*
 * Compact protobuf-net message with a hero id and three float values, hp, mp and anger, which
 * HeroProp also names. It holds no reference to HeroProp, and nothing here converts between the
 * two.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"SimpleHeroProp")]
    public class SimpleHeroProp : IExtensible
    {
        public SimpleHeroProp() {}
        
        private int _heroId;
        private float _hp;
        private float _mp;
        private float _anger;
        private IExtension extensionObject;

        /// <summary>
        /// heroId 0 is the default and is not written, so a reader cannot tell an id of 0 from a
        /// missing one.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// Each of these floats costs five bytes when nonzero: one tag byte and four value bytes.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = DataFormat.FixedSize)]
        public float hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(3, IsRequired = false, Name=@"mp", DataFormat = DataFormat.FixedSize)]
        public float mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name=@"anger", DataFormat = DataFormat.FixedSize)]
        public float anger
        {
            get { return _anger; }
            set { _anger = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
