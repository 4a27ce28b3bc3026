/*
 * Hero selection page shown before entering the game. DoOpen builds a hero list from the
 * hero-select dictionary, finds each hero's scene object and its two reference cameras, then
 * selects the first hero. Selecting a hero fills the name, intro and stat widgets, tweens the two
 * shared cameras "CameraMove" and "CameraMoveScene" onto that hero's reference poses, and then
 * starts a slow ping-pong drift. Random nicknames are fetched per hero from LoginManager and
 * queued in m_nickNameDict, so later requests can be served from the queue. The callbacks given to
 * SetCallBack receive the chosen hero id and nickname, or the back action.
 */
namespace CysaVel.UI
{
    using CysaVel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class UILoginChoseRole : UIPage
    {
        public List<GameObject> m_roleBtns;
        public List<GameObject> m_chosedSprites;
        public List<UISprite> m_roleIcons;
        public List<UILabel> m_fixedLabels;
        public List<UILoginPropCell> m_heroProps;
        public UIInput m_input;
        public UILabel m_heroIntro;
        public UISprite m_curHeroName;
        private EnterGameCallBack m_enterGameCallBack;
        private Void_Void m_backCallBack;
        private string m_nickName;
        /// <summary>
        /// Heroes in ascending order of their sort value; list positions are the indexes used by
        /// the role buttons, icons and camera methods.
        /// </summary>
        private List<DictHeroSelectActor.Model> m_heros;
        private GameObject m_camera;
        private GameObject m_cameraSn;
        private Dictionary<string, Vector3> m_fromPos;
        private Dictionary<string, Vector3> m_toPos;
        private Dictionary<string, Vector3> m_fromRot;
        private Dictionary<string, Vector3> m_toRot;
        /// <summary>
        /// Starts at -1 so the first OnRoleClick passes its "different hero" check; it holds the
        /// heroId of the shown hero, not its list index.
        /// </summary>
        private int m_curHeroId = -1;
        /// <summary>
        /// Per module name, the disabled "_juese" child camera whose position, rotation, scale and
        /// field of view the moving character camera copies.
        /// </summary>
        private Dictionary<string, GameObject> m_camaraOjbs = new Dictionary<string, GameObject>();
        /// <summary>
        /// Per module name, the disabled "_changjing" child camera that serves as the pose
        /// reference for the moving scene camera.
        /// </summary>
        private Dictionary<string, GameObject> m_camaraScenes = new Dictionary<string, GameObject>();
        /// <summary>
        /// Queue of unused random nicknames per heroId; names are appended by OnRandName and taken
        /// from the front by OnRefreshRandName.
        /// </summary>
        public Dictionary<int, LinkedList<string>> m_nickNameDict = new Dictionary<int, LinkedList<string>>();

        /// <summary>
        /// The order matters: InitData fills m_heros, InitSceneData needs it to look up scene
        /// objects, and InitPage reads the cameras that InitSceneData cached.
        /// </summary>
        protected override void DoOpen()
        {
            this.InitData();
            this.InitSceneData();
            this.InitPage();
            base.DoOpen();
        }

        /// <summary>
        /// Snaps both moving cameras to the reference cameras of the first hero after sorting, with
        /// no tween; a missing camera object is skipped.
        /// </summary>
        private void InitCamera()
        {
            string key = this.m_heros[0].moduleName;
            this.m_camera = GameObject.Find("CameraMove");
            if (this.m_camera != null)
            {
                this.m_camera.SetActive(false);
                this.m_camera.transform.position = this.m_camaraOjbs[key].transform.position;
                this.m_camera.transform.rotation = this.m_camaraOjbs[key].transform.rotation;
                this.m_camera.transform.localScale = this.m_camaraOjbs[key].transform.localScale;
                this.m_camera.SetActive(true);
            }
            this.m_cameraSn = GameObject.Find("CameraMoveScene");
            if (this.m_cameraSn != null)
            {
                this.m_cameraSn.transform.position = this.m_camaraScenes[key].transform.position;
                this.m_cameraSn.transform.rotation = this.m_camaraScenes[key].transform.rotation;
                this.m_cameraSn.transform.localScale = this.m_camaraScenes[key].transform.localScale;
            }
        }

        /// <summary>
        /// The heroes are rebuilt from the dictionary on each open, so a change to the dictionary
        /// shows up the next time the page opens.
        /// </summary>
        private void InitData()
        {
            this.m_heros = new List<DictHeroSelectActor.Model>();
            foreach (DictHeroSelectActor.Model model in DictDataManager.Instance.dictHeroSelectActor.Dict.Values)
            {
                this.m_heros.Add(model);
            }
            // Orders by sort ascending; for example sort values 3, 1, 2 give the order 1, 2, 3,
            // and that order decides which button shows which hero.
            this.m_heros.Sort(delegate (DictHeroSelectActor.Model model1, DictHeroSelectActor.Model model2) {
                return (model1.sort - model2.sort);
            });
            this.m_fromPos = new Dictionary<string, Vector3>();
            this.m_fromPos["lixingyun"] = new Vector3(144.3f, 40.8f, 118.5f);
            this.m_fromPos["zhangzifan"] = new Vector3(-148f, 46.8f, 110.3f);
            this.m_fromPos["lulinxuan"] = new Vector3(291f, 49.9f, 114f);
            this.m_toPos = new Dictionary<string, Vector3>();
            this.m_toPos["lixingyun"] = new Vector3(142f, 40.8f, 118.5f);
            this.m_toPos["zhangzifan"] = new Vector3(-145f, 46.8f, 110.3f);
            this.m_toPos["lulinxuan"] = new Vector3(289.5f, 49.9f, 113.5f);
            this.m_fromRot = new Dictionary<string, Vector3>();
            this.m_fromRot["lixingyun"] = new Vector3(13f, 174f, -3f);
            this.m_fromRot["zhangzifan"] = new Vector3(1f, 158f, 0f);
            this.m_fromRot["lulinxuan"] = new Vector3(5f, 190f, 0f);
            this.m_toRot = new Dictionary<string, Vector3>();
            this.m_toRot["lixingyun"] = new Vector3(13f, 169f, -3f);
            this.m_toRot["zhangzifan"] = new Vector3(1f, 180f, 0f);
            this.m_toRot["lulinxuan"] = new Vector3(5f, 180f, 0f);
        }

        public void InitPage()
        {
            this.InitCamera();
            this.InitUI();
            this.m_input.value = string.Empty;
        }

        /// <summary>
        /// For each hero, searches the scene's root objects for one whose name equals moduleName.
        /// On a match it activates that object and caches both reference cameras, then stops
        /// searching; a hero with no match gets no camera entries.
        /// </summary>
        private void InitSceneData()
        {
            GameObject[] rootGameObjects = SceneManager.GetActiveScene().GetRootGameObjects();
            for (int i = 0; i < this.m_heros.Count; i++)
            {
                for (int j = 0; j < rootGameObjects.Length; j++)
                {
                    string moduleName = this.m_heros[i].moduleName;
                    if (rootGameObjects[j].name == moduleName)
                    {
                        rootGameObjects[j].SetActive(true);
                        // The child names are built as "Camera_" + moduleName + "_juese" and
                        // "Camera_" + moduleName + "_changjing", and the cameras are turned off so
                        // they act only as pose references.
                        this.m_camaraOjbs.Add(moduleName, rootGameObjects[j].transform.FindChild("Camera_" + moduleName + "_juese").gameObject);
                        this.m_camaraOjbs[moduleName].SetActive(false);
                        this.m_camaraScenes.Add(moduleName, rootGameObjects[j].transform.FindChild("Camera_" + moduleName + "_changjing").gameObject);
                        this.m_camaraScenes[moduleName].SetActive(false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the fixed labels, wires the role buttons, shows the hero icons, and finally
        /// selects the first button, which drives the first camera move and name request.
        /// </summary>
        private void InitUI()
        {
            // The three keys pair with m_fixedLabels by index, so the list must hold no more than
            // three labels.
            string[] strArray = new string[] { "nickname", "intro", "property" };
            for (int i = 0; i < this.m_fixedLabels.Count; i++)
            {
                this.m_fixedLabels[i].text = LanguageManager.Instance.GetText("login", strArray[i]);
            }
            GameObject selected = null;
            for (int j = 0; j < this.m_roleBtns.Count; j++)
            {
                UIEventListener.Get(this.m_roleBtns[j]).onClick = new UIEventListener.VoidDelegate(this.OnRoleClick);
                // Each button is named by its index, which OnRoleClick parses back with int.Parse
                // to find the hero.
                this.m_roleBtns[j].name = j.ToString();
                this.m_chosedSprites[j].SetActive(false);
                if (j == 0)
                {
                    selected = this.m_roleBtns[j];
                }
            }
            // Icons pair with m_heros by index, so there must be no more icons than heroes.
            for (int k = 0; k < this.m_roleIcons.Count; k++)
            {
                this.m_roleIcons[k].spriteName = this.m_heros[k].iconImg;
            }
            this.OnRoleClick(selected);
        }

        /// <summary>
        /// Places each camera 10 units off its reference position (on z for "lixingyun", on x for
        /// "jiruxue", "zhangzifan" and "lulinxuan") and then tweens it back over 0.25 seconds. For
        /// example, a "zhangzifan" reference at x = 50 starts the camera at x = 40 and ends it at
        /// 50. Rotation, scale and field of view are copied at once.
        /// </summary>
        private void MoveCamera(int index)
        {
            // As in InitCamera, a scene without the moving cameras leaves them where they are.
            if (this.m_camera == null || this.m_cameraSn == null) return;
            string moduleName = this.m_heros[index].moduleName;
            TweenPosition tweenPos = this.m_camera.GetComponent<TweenPosition>();
            TweenPosition tweenPosSn = this.m_cameraSn.GetComponent<TweenPosition>();
            TweenRotation rotation = this.m_camera.GetComponent<TweenRotation>();
            tweenPos.StopAllCoroutines();
            tweenPosSn.StopAllCoroutines();
            rotation.StopAllCoroutines();
            // Stops this page's coroutines, including a pending MoveCameraAround from an earlier
            // selection, so that drift cannot start after the new hero has been chosen.
            base.StopAllCoroutines();
            Vector3 position = this.m_camaraOjbs[moduleName].transform.position;
            Vector3 positionSn = this.m_camaraScenes[moduleName].transform.position;
            string key = moduleName;
            switch (key)
            {
                case "lixingyun":
                    this.m_camera.transform.position = new Vector3(position.x, position.y, position.z - 10f);
                    this.m_cameraSn.transform.position = new Vector3(positionSn.x, positionSn.y, positionSn.z - 10f);
                    break;

                case "jiruxue":
                case "zhangzifan":
                    this.m_camera.transform.position = new Vector3(position.x - 10f, position.y, position.z);
                    this.m_cameraSn.transform.position = new Vector3(positionSn.x - 10f, positionSn.y, positionSn.z);
                    break;

                case "lulinxuan":
                    this.m_camera.transform.position = new Vector3(position.x - 10f, position.y, position.z);
                    this.m_cameraSn.transform.position = new Vector3(positionSn.x - 10f, positionSn.y, positionSn.z);
                    break;
            }
            float duration = 0.25f;
            this.m_camera.GetComponent<Camera>().fieldOfView = this.m_camaraOjbs[moduleName].GetComponent<Camera>().fieldOfView;
            this.m_cameraSn.GetComponent<Camera>().fieldOfView = this.m_camaraScenes[moduleName].GetComponent<Camera>().fieldOfView;
            this.m_camera.transform.rotation = this.m_camaraOjbs[moduleName].transform.rotation;
            this.m_camera.transform.localScale = this.m_camaraOjbs[moduleName].transform.localScale;
            this.m_cameraSn.transform.rotation = this.m_camaraScenes[moduleName].transform.rotation;
            this.m_cameraSn.transform.localScale = this.m_camaraScenes[moduleName].transform.localScale;
            // The character camera tweens from its local position to the reference's world
            // position, while the scene camera tweens between world positions.
            tweenPos.from = this.m_camera.transform.localPosition;
            tweenPos.duration = duration;
            tweenPos.style = UITweener.Style.Once;
            rotation.from = this.m_camera.transform.localRotation.eulerAngles;
            rotation.duration = duration;
            rotation.style = UITweener.Style.Once;
            tweenPosSn.from = this.m_cameraSn.transform.position;
            tweenPosSn.to = this.m_camaraScenes[moduleName].transform.position;
            tweenPosSn.duration = duration;
            tweenPosSn.style = UITweener.Style.Once;
            Quaternion targetRotation = this.m_camaraOjbs[moduleName].transform.rotation;
            Vector3 eulerAngles = targetRotation.eulerAngles;
            Vector3 eulerAnglesSn = this.m_camaraScenes[moduleName].transform.rotation.eulerAngles;
            key = moduleName;
            // All four cases set the same targets: the reference camera's position and Euler
            // angles.
            switch (key)
            {
                case "lixingyun":
                    tweenPos.to = position;
                    rotation.to = eulerAngles;
                    break;

                case "zhangzifan":
                    tweenPos.to = position;
                    rotation.to = eulerAngles;
                    break;

                case "lulinxuan":
                    tweenPos.to = position;
                    rotation.to = eulerAngles;
                    break;

                case "jiruxue":
                    tweenPos.to = position;
                    rotation.to = eulerAngles;
                    break;
            }
            // OnRoleClick updates m_curHeroId only after this call, so the check compares against
            // the previous hero and plays the tweens only on a real change.
            if (this.m_curHeroId != this.m_heros[index].heroId)
            {
                tweenPos.ResetToBeginning();
                tweenPos.PlayForward();
                tweenPosSn.ResetToBeginning();
                tweenPosSn.PlayForward();
                rotation.ResetToBeginning();
                rotation.PlayForward();
            }
        }

        /// <summary>
        /// After the 0.25 second intro tween, sets up a 15 second ping-pong drift that starts from
        /// each camera's current local pose. For "lixingyun" the character camera moves 2.5 units
        /// along -x while yawing 20 degrees left, and the scene camera moves 1 unit along z.
        /// </summary>
        private IEnumerator MoveCameraAround(int index)
        {
            string moduleName = this.m_heros[index].moduleName;
            yield return new WaitForSeconds(0.25f);
            // The cameras are checked again because they may have been lost during the wait.
            if (this.m_camera == null || this.m_cameraSn == null) yield break;
            TweenPosition tweenpos = this.m_camera.GetComponent<TweenPosition>();
            TweenPosition tweenposSn = this.m_cameraSn.GetComponent<TweenPosition>();
            TweenRotation tweenRot = this.m_camera.GetComponent<TweenRotation>();
            tweenpos.from = this.m_camera.transform.localPosition;
            tweenposSn.from = this.m_cameraSn.transform.localPosition;
            Quaternion qua = this.m_camera.transform.localRotation;
            Quaternion quaSn = this.m_cameraSn.transform.localRotation;
            float time = 15f;
            // For "lulinxuan" and "jiruxue" the scene camera's target equals its start, so only
            // the character camera drifts. A module name not listed leaves the previous tween
            // targets in place.
            switch (moduleName)
            {
                case "lixingyun":
                    tweenpos.to = new Vector3(tweenpos.from.x - 2.5f, tweenpos.from.y, tweenpos.from.z);
                    tweenRot.from = qua.eulerAngles;
                    tweenRot.to = new Vector3(tweenRot.from.x, tweenRot.from.y - 20f, tweenRot.from.z);
                    tweenposSn.to = new Vector3(tweenposSn.from.x, tweenposSn.from.y, tweenposSn.from.z + 1f);
                    break;

                case "zhangzifan":
                    tweenpos.to = new Vector3(tweenpos.from.x + 2.5f, tweenpos.from.y, tweenpos.from.z);
                    tweenRot.from = qua.eulerAngles;
                    tweenRot.to = new Vector3(tweenRot.from.x, tweenRot.from.y + 20f, tweenRot.from.z);
                    tweenposSn.to = new Vector3(tweenposSn.from.x + 1f, tweenposSn.from.y, tweenposSn.from.z);
                    break;

                case "lulinxuan":
                    tweenpos.to = new Vector3(tweenpos.from.x, tweenpos.from.y - 0.8f, tweenpos.from.z);
                    tweenRot.from = qua.eulerAngles;
                    tweenRot.to = new Vector3(tweenRot.from.x, tweenRot.from.y - 2f, tweenRot.from.z);
                    tweenposSn.to = new Vector3(tweenposSn.from.x, tweenposSn.from.y, tweenposSn.from.z);
                    break;

                case "jiruxue":
                    tweenpos.to = new Vector3(tweenpos.from.x - 1f, tweenpos.from.y, tweenpos.from.z);
                    tweenposSn.to = new Vector3(tweenposSn.from.x, tweenposSn.from.y, tweenposSn.from.z);
                    // The rotation target here is built from qua rather than from tweenRot.from,
                    // so setting it before from does not change the result.
                    tweenRot.to = new Vector3(qua.eulerAngles.x, qua.eulerAngles.y + 4f, qua.eulerAngles.z);
                    tweenRot.from = new Vector3(qua.eulerAngles.x, qua.eulerAngles.y, qua.eulerAngles.z);
                    break;
            }
            tweenpos.duration = time;
            tweenpos.style = UITweener.Style.PingPong;
            tweenposSn.duration = time;
            tweenposSn.style = UITweener.Style.PingPong;
            tweenpos.ResetToBeginning();
            tweenpos.PlayForward();
            tweenposSn.ResetToBeginning();
            tweenposSn.PlayForward();
            tweenRot.duration = time;
            tweenRot.style = UITweener.Style.PingPong;
            tweenRot.ResetToBeginning();
            tweenRot.PlayForward();
            yield return 0;
        }

        /// <summary>
        /// Reply handler for LoginManager.RandName. customObj carries the boxed heroId that was
        /// passed with the request, and errorCode 0 means extraObj is the list of names; on any
        /// other code nothing is stored.
        /// </summary>
        private void OnRandName(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                int heroId = (int) customObj;
                List<string> names = (List<string>) extraObj;
                LinkedList<string> linkedList = null;
                // Names for a hero who is no longer selected stay queued and are used when that
                // hero is picked again.
                if (!this.m_nickNameDict.ContainsKey(heroId))
                {
                    linkedList = new LinkedList<string>();
                    this.m_nickNameDict.Add(heroId, linkedList);
                }
                else
                {
                    linkedList = this.m_nickNameDict[heroId];
                }
                for (int i = 0; i < names.Count; i++)
                {
                    linkedList.AddLast(names[i]);
                }
                // Shows a name only when the reply is for the current hero and holds names.
                if (heroId == this.m_curHeroId && linkedList.Count > 0)
                {
                    this.OnRefreshRandName();
                }
            }
        }

        /// <summary>
        /// Precondition: the current hero has a queue with at least one name. The name is shown and
        /// then removed, so each name is offered once.
        /// </summary>
        private void OnRefreshRandName()
        {
            LinkedList<string> linkedList = this.m_nickNameDict[this.m_curHeroId];
            this.m_input.value = linkedList.First.Value;
            linkedList.RemoveFirst();
        }

        /// <summary>
        /// Uses a cached name if one is available; otherwise it sends a request, and the input is
        /// filled later by OnRandName.
        /// </summary>
        public void OnRandomName()
        {
            if (this.m_nickNameDict.ContainsKey(this.m_curHeroId) && (this.m_nickNameDict[this.m_curHeroId].Count > 0))
            {
                this.OnRefreshRandName();
            }
            else
            {
                this.RandName(this.m_curHeroId);
            }
        }

        public void OnReturnBtn()
        {
            base.Close();
            if (this.m_backCallBack != null)
            {
                this.m_backCallBack();
            }
        }

        /// <summary>
        /// A click on the hero already shown does nothing.
        /// </summary>
        private void OnRoleClick(GameObject obj)
        {
            int index = int.Parse(obj.name);
            if (this.m_heros[index].heroId != this.m_curHeroId)
            {
                this.m_curHeroName.spriteName = this.m_heros[index].uiNameText;
                this.m_heroIntro.text = this.m_heros[index].uiDesc;
                string[] strArray = new string[] { "singleAtt", "attSpeed", "defence", "groupAtt", "help" };
                // Stats pair with the label keys and with m_heroProps by index, in the order
                // single attack, attack speed, defence, group attack, help; more than five prop
                // cells would run past these arrays.
                int[] numArray = new int[] { this.m_heros[index].singleAtt, this.m_heros[index].attSpeed, this.m_heros[index].defence, this.m_heros[index].groupAtt, this.m_heros[index].help };
                for (int i = 0; i < this.m_heroProps.Count; i++)
                {
                    this.m_heroProps[i].InitProp(LanguageManager.Instance.GetText("login", strArray[i]), numArray[i]);
                }
                for (int j = 0; j < this.m_chosedSprites.Count; j++)
                {
                    this.m_chosedSprites[j].SetActive(j == index);
                }
                // MoveCamera must run before m_curHeroId is updated (see its check), and the drift
                // coroutine starts after MoveCamera has stopped the old one.
                this.MoveCamera(index);
                base.StartCoroutine(this.MoveCameraAround(index));
                this.m_curHeroId = this.m_heros[index].heroId;
                // Runs after m_curHeroId is updated, so the name is fetched or taken for the newly
                // chosen hero.
                this.OnRandomName();
            }
        }

        /// <summary>
        /// Sends whatever is in the input, which may be a random name or one the player edited;
        /// only emptiness is checked here.
        /// </summary>
        public void OnEnterGame()
        {
            this.m_nickName = this.m_input.value;
            if (this.m_nickName.Length == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("login", "inputcannotbenull"));
            }
            else if (this.m_enterGameCallBack != null)
            {
                this.m_enterGameCallBack(this.m_curHeroId, this.m_nickName);
            }
        }

        private void RandName(int heroId)
        {
            LoginManager.Instance.RandName(heroId, new LogicDelegate(this.OnRandName), heroId);
        }

        /// <summary>
        /// Must be called before the player presses enter or return, because a missing callback
        /// makes those buttons do nothing apart from the page closing on return.
        /// </summary>
        public void SetCallBack(EnterGameCallBack enterCallBack, Void_Void backCallBack)
        {
            this.m_enterGameCallBack = enterCallBack;
            this.m_backCallBack = backCallBack;
        }

        private void Update()
        {
        }

        public delegate void EnterGameCallBack(int heroId, string nickName);
    }
}
