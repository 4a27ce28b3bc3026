/*
 * Ties one equipment entry to the hang points of its actor's model. InitData stores the equip ID;
 * the unitModelData and unitResModelData properties look up table rows from that ID on each
 * access. LoadModel1 reads the row's equipType to pick a hang point on actor.actorModel and takes
 * that point's first child as the equipment model. InitData must run before any lookup, since
 * equipID starts at 0.
 */
using UnityEngine;
using Battle.Engine;
using InputData = Battle.Engine.InputData;

namespace Battle
{
    public class EquipModelBase : ViewBase
    {
        public enum EEquipType
        {
            eCloth = 1,
            eLHWeapon = 2,
            eRHWeapon = 3,
            eDHWeapon = 4,
        }
        #region data
        protected int equipID = 0;
        protected ViewActor actor;
        protected Transform equipModel;
        protected Transform parentTra;

        /// <summary>
        /// Fetched afresh from the part table on every read; nothing is cached here, and
        /// unitResModelData chains through this row's resId.
        /// </summary>
        public DictPartUnit.Model unitModelData
        {
            get
            {
                return DictDataManager.Instance.dictPartUnit.GetModel(equipID);
            }
        }

        public DictPartUnitRes.Model unitResModelData
        {
            get
            {
                return DictDataManager.Instance.dictPartUnitRes.GetModel(unitModelData.resId);
            }
        }
        #endregion

        public void InitData(InputData.InputEquipData data)
        {
            equipID = data.equipId;
        }

        /// <summary>
        /// Returns early when the actor has no model yet. eDHWeapon and unknown types look nothing
        /// up, so parentTra and equipModel keep whatever they held before.
        /// </summary>
        public void LoadModel1()
        {
            ModelBase model = actor.actorModel;
            if (model == null)
            {
                return;
            }
            switch ((EEquipType) unitModelData.equipType)
            {
                case EEquipType.eCloth:
                // The equipment mesh is taken to be the hang point's first child, so the hang
                // point needs at least one child.
                parentTra = model.GetMonoTrans(HangPointType.Cloth);
                    if (parentTra != null)
                        equipModel = parentTra.GetChild(0);
                    break;
                case EEquipType.eLHWeapon:
                    parentTra = model.GetMonoTrans(HangPointType.leftWeaponTra);
                    if (parentTra != null)
                        equipModel = parentTra.GetChild(0);
                    break;
                case EEquipType.eRHWeapon:
                    parentTra = model.GetMonoTrans(HangPointType.rightWeaponTra);
                    if (parentTra != null)
                        equipModel = parentTra.GetChild(0);
                    break;
                case EEquipType.eDHWeapon:
                    break;
                default:
                    break;
            }
        }

        private void ChangeMesh()
        {
        }

        private void ChangeTexture()
        {
        }

    }
}
