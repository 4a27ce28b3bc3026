/*
 * Direction marker drawn over the player. Init binds it to the battle view's player actor. Each
 * UpadateBattleGo asks the battle-type interface whether the player should move on and shows the
 * marker only then. When shown, it rotates the marker's parent toward a point ahead of the
 * player's sign circle and moves the marker to the player's screen position at half body height.
 */
using UnityEngine;
using Battle;

namespace CysaVel
{
    public class UII_BattleGo : MonoBehaviour
    {
        Vector3 targetVec = Vector3.zero;
        bool m_isGoNextOrder;
        public GameObject m_battleGoObjParent;
        public GameObject m_battleGoObj;
        ViewActor viewActor;

        public void Init()
        {
            // Init must run before UpadateBattleGo; while viewActor is null, IsBattleGoShow
            // returns false and the marker stays hidden.
            viewActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            SetBattleGoShowOrHide(false);
            UpadateBattleGo();
        }

        public void UpadateBattleGo()
        {
            bool isShow = IsBattleGoShow();
            SetBattleGoShowOrHide(isShow);
            if (isShow)
            {
                SetBattleGoAngle();
                SetBattleGoPos();
            }
        }

        void SetBattleGoAngle()
        {
            // The target lies 2 units along the sign circle's forward; both it and the player are
            // projected to screen, so the angle is measured in screen space.
            Vector3 targetPosition = viewActor.actorSgin.sginLigftCircle.transform.position + viewActor.actorSgin.sginLigftCircle.transform.forward.normalized * 2;
            Vector3 targetVec = ViewTools.WorldToScreenPosition(targetPosition);

            Vector3 playerPosition = ViewTools.WorldToScreenPosition(viewActor.transform.position);
            Vector3 toVector = targetVec - playerPosition;
            // Example: a screen direction of (1,0) gives Vector2.Angle 90 from up (0,1) and a
            // cross z of -1, so the sign stays positive; the parent's z rotation is then the
            // negative of the adjusted angle.
            float angle = VectorAngle(new Vector3(0, 1), new Vector3(toVector.x, toVector.y));
            m_battleGoObjParent.transform.localEulerAngles = new Vector3(0, 0, -angle);
        }

        void SetBattleGoPos()
        {
            this.gameObject.transform.position = GetTargetPos();
        }

        Vector3 GetTargetPos()
        {
            Vector3 targetPos = viewActor.transform.position;
            // The anchor is raised by half of instHeroData.height before projection.
            targetPos.y = targetPos.y + (float)viewActor.instHeroData.height / 2;
            Vector3 screenPos = ViewTools.WorldToScreenPosition(targetPos);
            return screenPos;
        }

        bool IsBattleGoShow()
        {
            bool isShow = false;
            if (viewActor != null)
            {
                viewActor.manager.viewBattleTypeInterface.UpdateMainPlayerSginLigftCircle(viewActor.transform.position, out m_isGoNextOrder, out targetVec);
                // The go-next flag alone is not enough: the player must also be on the ground,
                // alive and shown, and the battle view's state machine must not be in Exit.
                if (m_isGoNextOrder && !ViewTools.IsInAirByState(viewActor) && !viewActor.IsDead && viewActor.IsShow && SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() != Battle.ViewState.Exit)
                {
                    isShow = true;
                }
                else
                {
                    isShow = false;
                }
            }
            else
            {
                isShow = false;
            }
            return isShow;
        }

        float VectorAngle(Vector2 from, Vector2 to)
        {
            float angle;
            Vector3 cross = Vector3.Cross(from, to);
            angle = Vector2.Angle(from, to);

            angle = ViewTools.GetNearAngle(angle);

            // Vector2.Angle is unsigned (0 to 180), so the sign comes from the cross product's z:
            // a counterclockwise turn (positive z) yields a negative angle, and a clockwise turn
            // yields a positive one.
            return cross.z > 0 ? -angle : angle;
        }

        void SetBattleGoShowOrHide(bool isShow)
        {
            this.gameObject.SetActive(isShow);
        }
    }
}
