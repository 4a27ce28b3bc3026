/*
 * Pairs a hero id with that hero's HeroProp stat block in one protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"PlayerBattleHeroProp")]
    public class PlayerBattleHeroProp : IExtensible
    {
        public PlayerBattleHeroProp() {}
        
        private int _heroId;
        private HeroProp _heroProp;
        private IExtension extensionObject;

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// heroProp stays null until it is set or read from field 2. An id of 0 is not written, so
        /// a message with only heroProp set reads back with heroId 0.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"heroProp", DataFormat = DataFormat.Default)]
        public HeroProp heroProp
        {
            get { return _heroProp; }
            set { _heroProp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
