/*
 * Computes the factor that scales UI designed for a base resolution to the current screen, and
 * applies it to a root frame object. GetAdjustScale divides screen size by base size, using either
 * one common factor picked by adaptType or a separate factor per axis, then optionally shrinks the
 * result. Settings live on a lazily created instance returned by Inst(). resolutionScale
 * recomputes from Screen on every read.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIResoMgr
	{
		//完美分辨率(新加1136x640)
		public static Vector2 GAT_16_9 = new Vector2(1136, 640);

		/// <summary>
		/// Defaults to FullScreen, the enum's zero value; mAutoScaleType likewise defaults to
		/// eUniformScale.
		/// </summary>
		private ESecondAdjust mSecAdjust;
		//基础分辨率类型变量
		private EBaseReso m_baseResoType;

		//适配类型
		private EAutoScaleType mAutoScaleType;

		//最初始的完美分辨率值
		private Vector2 _stdReso = GAT_16_9;

		//设备分辨率缩放比例
		static Vector2 resoScale = Vector2.zero;

		//适配
		EAdaptType mAdaptType = EAdaptType.FIT_HIGHT;

		//单例
		static UIResoMgr inst = null;  

		/// <summary>
		/// 页面适配分类
		/// </summary>
		public enum EAdaptType
		{
			/// <summary>
			/// 适应大小
			/// </summary>
			FIT_AUTO = 0,

			/// <summary>
			/// 以设备分辨率高度为基准
			/// </summary>
			FIT_HIGHT = 1,

			/// <summary>
			/// 以设备分辨率宽度为基准
			/// </summary>
			FIT_WIDTH = 2,
		}



		#region properties
		public EAdaptType adaptType
		{
			set
			{
				mAdaptType = value;
			}
			get
			{
				return mAdaptType;
			}
		}


		public EAutoScaleType autoScaleType
		{
			get
			{
				return mAutoScaleType;
			}
			set
			{
				mAutoScaleType = value;
			}
		}

		public ESecondAdjust secondAdjust
		{
			get
			{
				return mSecAdjust;
			}
			set
			{
				mSecAdjust = value;
			}
		}


		public Vector2 resolutionScale
		{ 
			get
			{
				return GetAdjustScale();
			}
		}

		public enum EAutoScaleType
		{
			eUniformScale,
			eNonUniformScale
		}

		public enum ESecondAdjust
		{
			FullScreen,
			AutoAdjust
		}

		#region 基础分辨率
		public enum EBaseReso
		{
			Default,
			Reso954x545
		}

		/// <summary>
		/// 基础分辨率类型
		/// </summary>
		/// <value>基础分辨率类型</value>
		public EBaseReso baseResoType
		{
			get
			{
				return m_baseResoType;
			}
			set
			{
				m_baseResoType = value;
				switch (value)
				{
					case EBaseReso.Default:
						_stdReso = GAT_16_9;
						break;
					case EBaseReso.Reso954x545:
						// Changing baseResoType changes the divisor for every later scale
						// computation.
						_stdReso = new Vector2(1090, 538);
						break;
				}
			}
		}
		#endregion
		#endregion


		public Vector2 curBaseReso
		{
			get
			{
				return _stdReso;
			}
		}
		/// <summary>
		/// 获取单例
		/// </summary>
		/// <returns>The inst.</returns>
		public static UIResoMgr Inst()
		{
			if (inst == null)
				inst = new UIResoMgr();
			return inst;
		}


		/// <summary>
		/// 将一个Frame（最底层）进行缩放，使它的大小与设备大小一致
		/// </summary>
		/// <param name="object">Object.</param>
		public void AdjustFrameReso(GameObject frameGo)
		{
			Vector2 rScale = resolutionScale;
			// The z scale reuses the y factor.
			frameGo.transform.localScale = new Vector3(rScale.x, rScale.y, rScale.y);
		}

		/// <summary>
		/// Gets the adjust scale.
		/// </summary>
		/// <returns>The adjust scale.</returns>
		private Vector2 GetAdjustScale()
		{
			// Stays 1, so multiplying by it leaves the factors unchanged.
			float deviceScreenScale = 1f;
			float retWidth = 1f;
			float retHeight = 1f;
			float retFinalHeight = 1f;
			Vector2 curReso = curBaseReso;
			float curRate = (float)Screen.width / (float)Screen.height;
			float normRate = curReso.x / curReso.y;
			switch (mAutoScaleType)
			{
				case EAutoScaleType.eUniformScale:

					switch (adaptType)
					{
						case EAdaptType.FIT_HIGHT:
							// For a 1920x1080 screen and a 1136x640 base, FIT_HIGHT gives 1080/640
							// = 1.6875 on both axes, while FIT_WIDTH gives 1920/1136 ≈ 1.690.
							retWidth =
							retFinalHeight =
							retHeight = Screen.height / curReso.y * deviceScreenScale;
							break;
						case EAdaptType.FIT_WIDTH:
							retHeight =
							retFinalHeight =
							retWidth = Screen.width / curReso.x * deviceScreenScale;
							break;
						case EAdaptType.FIT_AUTO:
							// A screen at least as wide in ratio as the base (1136/640 = 1.775)
							// fits by height. For 2340x1080 (≈2.17) the factor is 1.6875, and the
							// scaled width of 1917 fits inside 2340; narrower screens fit by width
							// instead.
							if (curRate >= normRate)
							{
								retWidth =
								retFinalHeight =
								retHeight = Screen.height / curReso.y * deviceScreenScale;

							}
							else
							{
								retHeight =
								retFinalHeight =
								retWidth = Screen.width / curReso.x * deviceScreenScale;
							}

							break;
					}

					break;
				case EAutoScaleType.eNonUniformScale:

					// Each axis gets its own factor; 2340x1080 gives about 2.06 by 1.6875.
					retWidth = Screen.width / curReso.x * deviceScreenScale;
					retFinalHeight = Screen.height / curReso.y * deviceScreenScale;
					break;
			}

			//额外的屏幕适配
			switch (secondAdjust)
			{
				case ESecondAdjust.FullScreen:
					break;
				case ESecondAdjust.AutoAdjust:
					if (retWidth > 1f)
					{
						// Applies only when the width factor exceeds 1, and sets both axes to 0.9
						// times the width factor. For example 1.6875 becomes 1.51875, which also
						// replaces a separate height factor.
						retWidth = retFinalHeight = retWidth * 0.9f;
					}
					break;
			}
			// Also cached in the static resoScale, overwritten on every computation.
			resoScale = new Vector2(retWidth, retFinalHeight);
			return resoScale;
		}
	}
}
