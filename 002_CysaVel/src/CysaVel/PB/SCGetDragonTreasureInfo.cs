/*
 * Defines a protobuf-net message with seven int fields, two string fields and two repeated
 * sub-message lists, numbered 1 to 11. The backing fields are grouped at the top. Scalar
 * properties have setters, while the two lists are getter-only and filled in place. Every scalar
 * and string is optional on the wire and is omitted when it equals its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCGetDragonTreasureInfo")]
    [Serializable]
    public class SCGetDragonTreasureInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every int field defaults to 0 and both strings to string.Empty, matching their
        /// DefaultValue attributes. A fresh instance therefore serializes no scalar data at all.
        /// </summary>
        private int _isSigned;
        private int _canEnter;
        private int _signPopulation;
        private int _fieldCount;
        private int _myFieldIndex;
        private int _curPopulation;
        private int _limitPopulation;
        private string _activityServers = string.Empty;
        private string _activityTime = string.Empty;
        private readonly List<SelectedItem> _activityRewards = new List<SelectedItem>();
        private readonly List<BattleHero> _heroList = new List<BattleHero>();

        /// <summary>
        /// isSigned and canEnter are plain ints, not bools, so any value is carried. Only 0 is
        /// dropped when writing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"isSigned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isSigned
        {
            get { return _isSigned; }
            set { _isSigned = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"canEnter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int canEnter
        {
            get { return _canEnter; }
            set { _canEnter = value; }
        }

        /// <summary>
        /// Population and field values are sent exactly as set. No relation is enforced here, such
        /// as curPopulation not exceeding limitPopulation or myFieldIndex staying below fieldCount.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"signPopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int signPopulation
        {
            get { return _signPopulation; }
            set { _signPopulation = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"fieldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fieldCount
        {
            get { return _fieldCount; }
            set { _fieldCount = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"myFieldIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myFieldIndex
        {
            get { return _myFieldIndex; }
            set { _myFieldIndex = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curPopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curPopulation
        {
            get { return _curPopulation; }
            set { _curPopulation = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"limitPopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitPopulation
        {
            get { return _limitPopulation; }
            set { _limitPopulation = value; }
        }

        /// <summary>
        /// A string equal to "" is not written, and protobuf-net skips a null set through the
        /// setter. On reading, an absent field leaves the initial string.Empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"activityServers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string activityServers
        {
            get { return _activityServers; }
            set { _activityServers = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"activityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string activityTime
        {
            get { return _activityTime; }
            set { _activityTime = value; }
        }

        /// <summary>
        /// Each SelectedItem is written as its own length-delimited entry under tag 10, and an
        /// empty list adds nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"activityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SelectedItem> activityRewards
        {
            get { return _activityRewards; }
        }

        /// <summary>
        /// Each BattleHero is written as its own length-delimited entry under tag 11. Items read
        /// from the wire are appended to whatever the list already holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BattleHero> heroList
        {
            get { return _heroList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
