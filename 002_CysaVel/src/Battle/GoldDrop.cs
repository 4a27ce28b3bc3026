/*
 * Gold drop that lies on the ground with a name label, then flies to the player to be collected.
 * Init stores the drop data through DropBase and enters StaticDound, which spawns the ground
 * effect from DictCommonEffect and a label. MoveDrop's update later switches to MoveActor, which
 * swaps in the flight effect. Destroy releases the visual, the label and any expiry timer, and
 * MoveActor also uses it to clear the ground state before the swap.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class GoldDrop:MoveDrop
    {
        /// <summary>
        /// Label created in StaticDound; DestroyItemName releases it and sets it to null so that a
        /// second release is skipped.
        /// </summary>
        private DropItemName m_dropItemName;

        public GoldDrop()
        { }

        public override void Init(CysaVel.Item dropModel, ViewActor actor, bool isSelfGetDrop, bool isEmailSend)
        {
            base.Init(dropModel, actor, isSelfGetDrop,isEmailSend);

            SwitchState(DROPTYPE.StaticDound);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void SwitchState(DROPTYPE type)
        {
            // Stored before the switch so MoveDrop.CheckGoldInfo takes the matching branch on its
            // next update.
            m_GoldType = type;

            switch (type)
            {
                case DROPTYPE.StaticDound:
                    m_StartTime = SceneManager.Instance.time;
                    DictCommonEffect.Model effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropGoldGround);
                    string resName = effectModel.resValue;
                    GameObject _dropObj = GameObjectPoolManager.Instance.GetGameObjectDirect(resName, true);
                    m_DropObj = _dropObj;
                    m_DropObj.transform.parent = gameObject.transform;
                    m_DropObj.transform.localPosition = GetRandomDropPosition(m_actor);
                    m_DropObj.transform.localEulerAngles = Vector3.zero;
                    m_DropObj.transform.localScale = Vector3.one;

                    string _dropName = string.Empty;
                    _dropName = LanguageManager.Instance.GetText("common", "gold");
                    // The count is appended only when it is above one: a stack of 50 reads as the
                    // gold text followed by （50）, while a single coin shows the text alone.
                    if (m_dropItem.Num > 1)
                    {
                        _dropName = LanguageManager.Instance.GetText("common", "gold") + "（" + m_dropItem.Num + "）";
                    }
                    // The label is placed at the ground effect's world position, read after that
                    // effect has been positioned.
                    m_dropItemName = CreateItemName(_dropName, m_DropObj.transform.position);
                    break;
                case DROPTYPE.MoveActor:
                    DictCommonEffect.Model effectModel1 = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropGoldFly);
                    string resName1 = effectModel1.resValue;
                    GameObject _dropObj1 = GameObjectPoolManager.Instance.GetGameObjectDirect(resName1, true);
                    // Destroy runs the whole override chain here: the ground effect goes back to
                    // the pool, the label is removed, and MoveDrop.Destroy stops any expiry timer.
                    // The flight effect then takes over at the saved position.
                    if (m_DropObj != null)
                    {
                        Vector3 tempPos = new Vector3();
                        tempPos = m_DropObj.gameObject.transform.position;
                        Destroy();

                        m_DropObj = _dropObj1;
                        m_DropObj.transform.parent = gameObject.transform;
                        m_DropObj.transform.position = tempPos;
                        m_DropObj.transform.localEulerAngles = Vector3.zero;
                        m_DropObj.transform.localScale = Vector3.one;
                    }
                    break;
            }

        }

        public override void Destroy()
        {
            base.Destroy();

            DestroyItemName();
        }

        private void DestroyItemName()
        {
            if (m_dropItemName != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_dropItemName.gameObject);
                m_dropItemName = null;
            }
        }
    }
}
