/*
 * Carries a titled reward entry, a title string and a list of SingleObject items, serialized by
 * protobuf-net under tags 1 and 2.
 */
using System;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionReward")]
    public class ChampionReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts empty, matching DefaultValue(""), so an empty title is not written and an absent
        /// one decodes as empty rather than null.
        /// </summary>
        private string _itemTitle = string.Empty;
        private readonly global::System.Collections.Generic.List<SingleObject> _rewards = new global::System.Collections.Generic.List<SingleObject>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemTitle
        {
            get { return _itemTitle; }
            set { _itemTitle = value; }
        }

        /// <summary>
        /// There is no setter, so protobuf-net adds decoded items into this existing list.
        /// Deserializing into a reused instance appends to what it already holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleObject> rewards
        {
            get { return _rewards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
