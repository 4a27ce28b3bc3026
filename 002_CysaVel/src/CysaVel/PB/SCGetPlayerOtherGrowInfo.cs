/*
 * Protobuf-net message with twelve fields: ten repeated lists and two optional nested messages,
 * instRideInfo on field 2 and helpFightXiaHunPu on field 12. Eight of the lists hold sub-messages,
 * and two hold integers (fields 5 and 8). Every list has only a getter, so decoding appends into
 * the lists the instance already owns, while the two single messages are assigned through their
 * setters. Unknown wire fields are kept in the extension object and written back when the message
 * is serialized again.
 */
namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="SCGetPlayerOtherGrowInfo")]
    public class SCGetPlayerOtherGrowInfo : IExtensible
    {
        /// <summary>
        /// These two single nested messages stay null unless their field is present on the wire or
        /// a caller assigns them. A null value is not written out.
        /// </summary>
        private InstRideInfo _instRideInfo;
        private HelpFightXiaHunPuInfo _helpFightXiaHunPu;
        private IExtension extensionObject;
        /// <summary>
        /// Each repeated field is created once and never replaced. An empty list adds no bytes, and
        /// merging another payload into the same instance extends the lists rather than resetting
        /// them.
        /// </summary>
        private readonly List<InstXueInfo> _instXueInfos = new List<InstXueInfo>();
        private readonly List<ZhenYanItem> _zhenYanItems = new List<ZhenYanItem>();
        private readonly List<XinJueInfo> _xinJueInfos = new List<XinJueInfo>();
        /// <summary>
        /// These integer lists, on fields 5 and 8, are written unpacked as one tag plus one varint
        /// per element. They keep duplicates and wire order.
        /// </summary>
        private readonly List<int> _xinJueOpenHerosId = new List<int>();
        private readonly List<TitleInfo> _info = new List<TitleInfo>();
        private readonly List<TalismanInfo> _TalismanList = new List<TalismanInfo>();
        private readonly List<int> _heroTalismanUnlocked = new List<int>();
        private readonly List<SelectedItem> _unlockItemList = new List<SelectedItem>();
        private readonly List<InstTongXuanInfo> _instTongXuanInfos = new List<InstTongXuanInfo>();
        private readonly List<InstHeroHelpFightInfo> _instHeroHelpFightInfos = new List<InstHeroHelpFightInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="instXueInfos", DataFormat=DataFormat.Default)]
        public List<InstXueInfo> instXueInfos
        {
            get
            {
                return this._instXueInfos;
            }
        }

        /// <summary>
        /// The value is a length-prefixed nested message on field 2. A null value is skipped, and a
        /// decoded message lacking the field keeps instRideInfo null.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="instRideInfo", DataFormat=DataFormat.Default)]
        public InstRideInfo instRideInfo
        {
            get
            {
                return this._instRideInfo;
            }
            set
            {
                this._instRideInfo = value;
            }
        }

        [ProtoMember(3, Name="zhenYanItems", DataFormat=DataFormat.Default)]
        public List<ZhenYanItem> zhenYanItems
        {
            get
            {
                return this._zhenYanItems;
            }
        }

        [ProtoMember(4, Name="xinJueInfos", DataFormat=DataFormat.Default)]
        public List<XinJueInfo> xinJueInfos
        {
            get
            {
                return this._xinJueInfos;
            }
        }

        [ProtoMember(5, Name="xinJueOpenHerosId", DataFormat=DataFormat.TwosComplement)]
        public List<int> xinJueOpenHerosId
        {
            get
            {
                return this._xinJueOpenHerosId;
            }
        }

        [ProtoMember(6, Name="info", DataFormat=DataFormat.Default)]
        public List<TitleInfo> info
        {
            get
            {
                return this._info;
            }
        }

        /// <summary>
        /// The capitalised Name "TalismanList" only affects the schema name. Binary encoding uses
        /// field number 7, so renaming the property does not change the wire format.
        /// </summary>
        [ProtoMember(7, Name="TalismanList", DataFormat=DataFormat.Default)]
        public List<TalismanInfo> TalismanList
        {
            get
            {
                return this._TalismanList;
            }
        }

        [ProtoMember(8, Name="heroTalismanUnlocked", DataFormat=DataFormat.TwosComplement)]
        public List<int> heroTalismanUnlocked
        {
            get
            {
                return this._heroTalismanUnlocked;
            }
        }

        [ProtoMember(9, Name="unlockItemList", DataFormat=DataFormat.Default)]
        public List<SelectedItem> unlockItemList
        {
            get
            {
                return this._unlockItemList;
            }
        }

        [ProtoMember(10, Name="instTongXuanInfos", DataFormat=DataFormat.Default)]
        public List<InstTongXuanInfo> instTongXuanInfos
        {
            get
            {
                return this._instTongXuanInfos;
            }
        }

        [ProtoMember(11, Name="instHeroHelpFightInfos", DataFormat=DataFormat.Default)]
        public List<InstHeroHelpFightInfo> instHeroHelpFightInfos
        {
            get
            {
                return this._instHeroHelpFightInfos;
            }
        }

        /// <summary>
        /// This is the highest field number, 12, even though it is declared last and holds a single
        /// message. A null value writes nothing, and an absent field leaves the property null.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="helpFightXiaHunPu", DataFormat=DataFormat.Default), DefaultValue(null)]
        public HelpFightXiaHunPuInfo helpFightXiaHunPu
        {
            get
            {
                return this._helpFightXiaHunPu;
            }
            set
            {
                this._helpFightXiaHunPu = value;
            }
        }
    }
}
