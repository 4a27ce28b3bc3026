/*
 * Side panel for the country-war battle. OnOpen fills localized captions and zero counts, shows
 * the victory view, and routes king orders (through GuoZhanMgr and the static s_orderHandler) to
 * AddMsg. It also routes SCWarPlayerSituation packets to OnZhanInfoUpdate, which updates the kill
 * and death numbers. Orders are listed in a UITable capped at 20 entries. The triangle button
 * slides the panel 380 units and then rotates the arrow 180°.
 */
using System.Linq;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
	public class UII_CountryBattleInfo : MonoBehaviour
	{
		//胜利志 图片
		public UISprite m_imgZhanOn;
		public UISprite m_imgZhanOff;
		//掠夺令 图片
		public UISprite m_imgLingOn;
		public UISprite m_imgLingOff;

		public UIWidget m_kuang;//界面在屏幕左右移动
		public GameObject m_triBtn;//界面显示或隐藏的箭头按钮

		/// <summary>
		/// 击杀信息控件
		/// </summary>
		public UILabel m_descTotalKill;		//国家总共击杀X人
		public UILabel m_descMyKill;		//我自己击杀X人
		public UILabel m_descMyDie;		//我死亡了X次
		public UILabel m_descMyComboKill;	//我最高连续击杀X次

		public UILabel m_NumTotalKill;		//国家总击杀数
		public UILabel m_NumMyKill;		//士兵击杀-我
		public UILabel m_NumMyDie;		//我死亡次数
		public UILabel m_NumMyComboKill;	//我的最大连续击杀数

		public GameObject m_orderBar;	//国王命令框背景
		public GameObject m_orderDrag;	//此控件用于禁止父容器上下滑动
		public UIScrollView m_orderscrol;//命令滑动控件

		public GameObject m_infoZhan;
		public GameObject m_infoLing;

		//数据
		private bool m_isZhan;
		/// <summary>
		/// Flips only when the arrow rotation finishes, not when the slide starts.
		/// </summary>
		private bool m_isHidden;//战斗操作界面已归位

		public UITable m_table;

		/// <summary>
		/// Set on a triangle click and cleared when the rotation ends, so clicks during the two 0.2
		/// s tweens are ignored.
		/// </summary>
		private bool isMoving;//正在进行动画
		private TweenPosition tPos;
		private TweenRotation tRot;

		// 给congMgr用的命令回调
		public static Void_String s_orderHandler = null;

		public void OnOpen ()
		{

			m_descTotalKill.text = LanguageManager.Instance.GetText("CommonLangue","UII_CountryBattleInfo1");
			m_descMyKill.text= LanguageManager.Instance.GetText("CommonLangue","UII_CountryBattleInfo2");
			m_descMyDie.text= LanguageManager.Instance.GetText("CommonLangue","UII_CountryBattleInfo3");
			m_descMyComboKill.text  = LanguageManager.Instance.GetText("CommonLangue","UII_CountryBattleInfo4");


			m_NumTotalKill.text =  0.ToString();;		//国家总击杀数
			m_NumMyKill.text = 0.ToString();		//士兵击杀-我
			m_NumMyDie.text = 0.ToString();;	//我死亡次数
			m_NumMyComboKill.text = 0.ToString();; //我的最大连续击杀数

			// m_isZhan starts false, so this first call gets past the equality guard and sets
			// every toggle.
			SwitchZhanOrLing (true);
			GuoZhanMgr.Inst.m_kingCommandCallback += OnCountryOrder;
			s_orderHandler = OnCountryOrder;
			SCWarPlayerSituationHandler.s_callback=OnZhanInfoUpdate;
		}

		/// <summary>
		/// Only the king-command delegate is removed here; the static hooks stay set until OnClose.
		/// </summary>
		void OnDestroy ()
		{
			GuoZhanMgr.Inst.m_kingCommandCallback -= OnCountryOrder;
		}
		public void OnClose ()
		{
			GuoZhanMgr.Inst.m_kingCommandCallback -= OnCountryOrder;
			s_orderHandler = null;
			SCWarPlayerSituationHandler.s_callback=null;
		}


		public void OnZhanInfoUpdate(object ipacket)
		{
			// The packet's four counters are copied straight into the number labels.
			SCWarPlayerSituation hd = ipacket as SCWarPlayerSituation;
			m_NumTotalKill.text = hd.countryKillNum.ToString ();
			m_NumMyKill.text =  hd.selfKillNum.ToString ();
			m_NumMyDie.text = hd.selfBeKilledTimes.ToString ();
			m_NumMyComboKill.text = hd.selfMaxContinuousNum.ToString();
		}



		private void AddMsg (string str) //添加新消息
		{
			GameObject msgChild = UITools.CreatObj ("UI/Pages/Home/GuoZhanMsg");
			UILabel label = msgChild.GetComponent<UILabel>();
			label.text = str;

			int m_tableCount = m_table.GetChildList ().Count;
			// At 20 or more entries, the last child in GetChildList is destroyed before the new
			// one is added, so the count stays at 20.
			if (m_tableCount >= 20) {
				Transform last = m_table.GetChildList ()[m_tableCount - 1];
				GameObject.DestroyImmediate (last.gameObject);
			}

			UITools.AddChild (msgChild, m_table.gameObject);
			SetOrderPos ();
		}

		/// <summary>
		/// Re-lays out the table and returns the scroll view to its top, so the newest layout is
		/// shown from the start.
		/// </summary>
		private void SetOrderPos ()
		{
			//开启重排脚本
			m_table.enabled = true;
			m_table.Reposition ();
			//开启滑动控件
			m_orderscrol.enabled = true;
			//滑动框回到顶部	
			m_orderscrol.ResetPosition();
			m_orderscrol.SetDragAmount (0, 0, false);
		}

		/// <summary>
		/// 胜利志 指令按钮
		/// </summary>
		public void OnZhanClick ()
		{
			SwitchZhanOrLing (true);
			if (m_isHidden) {    //如果是隐藏状态，则在切换界面时，展示界面
				OnTriangleClick ();
			}

		}

		/// <summary>
		/// 掠夺令 界面显示按钮
		/// </summary>
		public void OnLingClick ()
		{
			SwitchZhanOrLing (false);
			if (m_isHidden) {    //如果是隐藏状态，则在切换界面时，展示界面
				OnTriangleClick ();
			}

		}

		/// <summary>
		/// 切换当前状态
		/// </summary>
		/// <param name="isZhan">If set to <c>true</c> is zhan.</param>
		public void SwitchZhanOrLing (bool isZhan)
		{
			// Repeated clicks on the current view do nothing.
			if (m_isZhan == isZhan) {
				return;
			}

			m_isZhan = isZhan;
			m_imgZhanOn.gameObject.SetActive (isZhan);
			m_imgZhanOff.gameObject.SetActive (!isZhan);
			m_imgLingOn.gameObject.SetActive (!isZhan);
			m_orderDrag.gameObject.SetActive (!isZhan);  //此控件用于禁止父容器上下滑动
			m_imgLingOff.gameObject.SetActive (isZhan);
			m_infoZhan.SetActive(isZhan);
			m_infoLing.SetActive(!isZhan);

			// The order list is re-laid out whenever the order view is shown.
			if (!isZhan) {
				SetOrderPos ();
			}

		}


		/// <summary>
		/// 点击战斗面板伸展按钮
		/// </summary>
		public void OnTriangleClick ()
		{
			if (isMoving) {
				return;
			}
			isMoving = true;

			// The slide tween is created on the first click, moving from the starting position to
			// 380 units left over 0.2 s, and is reused afterwards. Play(true) moves it forward and
			// Play(false) moves it back.
			tPos = m_kuang.gameObject.GetComponent<TweenPosition> ();
			if (tPos == null) {
				tPos = m_kuang.gameObject.AddComponent<TweenPosition> ();
				Vector3 orignalPos = m_kuang.transform.localPosition;
				tPos.from = orignalPos;
				tPos.to = new Vector3 (-380, 0, 0) + orignalPos; //界面主体现实的状态
				tPos.duration = 0.2f;
				// Every slide, in either direction, ends by rotating the arrow.
				tPos.AddOnFinished (() => {
					RotateBtn ();					
				});
			}

			tPos.Play (!m_isHidden); 
		}


		/// <summary>
		/// 旋转箭头
		/// </summary>
		private void RotateBtn ()
		{
			// Built once, like the slide tween: 180° around z over 0.2 s, played forward or back
			// to match the slide.
			tRot = m_triBtn.GetComponent<TweenRotation> ();
			if (tRot == null) {
				tRot = m_triBtn.AddComponent<TweenRotation> ();
				Vector3 orignalPos = m_triBtn.transform.localEulerAngles;
				tRot.from = orignalPos;
				tRot.to = new Vector3 (0, 0, 180) + orignalPos;
				tRot.duration = 0.2f;
				tRot.AddOnFinished (() => {
					m_isHidden = !m_isHidden;
					isMoving = false; 
				});
			}
			tRot.Play (!m_isHidden);
		}



		/// <summary>
		/// 接受国王下达的命令
		/// </summary>
		/// <param name="order">Order.</param>
		public void OnCountryOrder (string order)
		{
			// King orders only append a message here.
			AddMsg (order);
		}
	}
}
