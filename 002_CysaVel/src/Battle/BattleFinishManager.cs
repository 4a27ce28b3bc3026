/*
 * Gates the battle result page on three flags that other code sets. Once the server result, the
 * actors' end animations and all actions are all reported done, the next OrderUpdate hides the
 * battle view and shows the result page.
 */
using UnityEngine;
using CysaVel;

namespace Battle {
    public class BattleFinishManager : MonoBehaviour {

        public bool IsResultByServer;               //是否接收到服务器的结果包，客户端发送请求后，如果逻辑层直接能取到结果的话，将此变量付值为true
        public bool IsAllActroPlayAni;              //战斗结束后，所有角色的表演是否播完了 当为true时调用IsAnimationWin  
        public bool IsAllActionOver;
        bool m_isShowResultPage = false;

        public void Init() {
            ResetData();
        }

        public void OrderUpdate(float deltaTime) {
            if (IsResultByServer && IsAllActroPlayAni && IsAllActionOver && !m_isShowResultPage) {
                // Set before the calls so later frames skip this block, and only ResetData clears
                // it, so the page is shown once per Init or Release cycle.
                m_isShowResultPage = true;

                SceneManager.Instance.m_battleView.BattleFinishHide();

                SceneManager.Instance.m_battleView.viewBattleTypeInterface.ShowResultPage();
            }
        }
        public void Release() {
            ResetData();
        }

        void ResetData() {
            IsResultByServer = false;
            IsAllActroPlayAni = false;
            IsAllActionOver = false;
            m_isShowResultPage = false;
        }
    }
}
