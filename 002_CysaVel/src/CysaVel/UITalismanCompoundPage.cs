/*
 * Lists talisman recipes that can be composed and shows the selected one's details. On Start the
 * list grid is rebuilt from TalismanManager.Instance.composeList, and each row is wired to
 * SetTalismanDataDetail, which remembers the chosen recipe in curComposeData and fills the
 * attribute cells, description, material count and detail item. The action button asks for
 * confirmation, then sends CSComposeTalisman for that recipe; a successful reply refreshes the
 * material display and adds the new talisman to TalismanManager. TalismanComposeInfo converts the
 * server's compose entries into the objects this page shows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;
using CysaVel;

namespace CysaVel
{
	public class UITalismanCompoundPage : UIPage
	{
		public TalismanCompounItem detailTalisman;
		public BackpackIcon materialIcon;
		public BackpackIcon detailIcon;
		
		public UIGrid basicGrid;
		public GameObject basicClone;
		public UILabel scoreLabel;
		public UILabel durabilityLabel;
		public UILabel desLabel;
		public UILabel composeTipLabel;
		
		public BackpackIcon material;
		public UILabel materialNameLabel;
		public UILabel materialNumLabel;
		public UILabel materialCostLabel;
		public UILabel titleLabel1;
		public UILabel titleLabel2;
		public UILabel buttonLabel;
        public GameObject materialInfoPanel;

		/// <summary>
		/// Stays null until a row is selected, and SetMaterialShowInfo does nothing while it is
		/// null.
		/// </summary>
		private TalismanComposeInfo curComposeData;
		
		public GameObject itemClone;
		public UIGrid listGrid;
				
		private void Start()
		{
			InitList();
			InitLabels();
		}
		
		private void InitLabels()
		{
			titleLabel1.text = GetLanguage("basicAttrLabel");
			titleLabel2.text = GetLanguage("attachAttrLabel");
			
            buttonLabel.text = LanguageManager.Instance.GetText("bag", "combine");
		}
		
		public void InitList()
		{
			List<TalismanComposeInfo> list = TalismanManager.Instance.composeList;
			if(listGrid == null)
			{
				LogFact.Inst().LogError("compound grid is null!");
				return;
			}
			// Existing rows are removed first, so calling InitList again rebuilds the list rather
			// than appending to it.
			UITools.CleanParentChlid(listGrid.gameObject);
			foreach(TalismanComposeInfo info in list)
			{
				GameObject obj = UITools.CreatObj(itemClone);
				// D10 pads the id to ten digits, e.g. 42 becomes 0000000042, so row names compare
				// in numeric order as text.
				obj.name = info.talismanId.ToString("D10");
				obj.transform.SetParent(listGrid.transform);
                UnityTools.InitTransform(obj.transform);
				obj.SetActive(true);
				
				TalismanCompounItem item = obj.GetComponent<TalismanCompounItem>();
				if(item != null)
				{
					item.Init(info, TalismanScrollType.ScrollList, SetTalismanDataDetail);
				}
			}
			
			listGrid.repositionNow = true;
		}
		
		public void SetTalismanDataDetail(TalismanComposeInfo compose)
		{
			curComposeData = compose;
			scoreLabel.text = GetLanguage("gradeNo");
			durabilityLabel.text = string.Format(GetLanguage("durability"), compose.durability);
			composeTipLabel.text = GetLanguage("composeDesc");
			
			UITools.CleanParentChlid(basicGrid.gameObject);
			
			// Names go two per cell: with five names i takes 0, 2 and 4, and the last cell gets
			// name 4 with an empty second label; every value is shown as ???.
			for(int i = 0; i < compose.attrNameList.Count; i += 2)
	        {
				GameObject clone = UITools.CreatObj(basicClone);
				UITools.AddChild(clone, basicGrid.gameObject);
                clone.SetActive(true);
				
				HeroAtrCell cell = clone.GetComponent<HeroAtrCell>();
				if(cell != null)
				{
					string label1 = "[ffd386]" + compose.attrNameList[i] + "：[-]???";
					string label2 = string.Empty;
					if(i + 1 <= compose.attrNameList.Count - 1)
					{
					  label2 = "[ffd386]" + compose.attrNameList[i + 1] + "：[-]???"; 
					}
					
					cell.Init(label1, label2);
				}
	        }
			
			basicGrid.repositionNow = true;
			
			desLabel.text = compose.desc;
			
			SetMaterialShowInfo();
			
			detailTalisman.InitDetailPanelItem(compose);
		}
		
		private void SetMaterialShowInfo()
		{
			if (curComposeData == null)
			{
				return;
			}

			// A recipe without material hides the material panel and shows a cost of 0 instead of
			// reading the goods dictionary.
			if (curComposeData.material == null)
			{
                materialInfoPanel.SetActive(false);
				materialCostLabel.text = "0";
			    LogFact.Inst().LogError("宝物合成材料为null！通知策划！");
			    return;
			}

			DictGoods.Model model = DictDataManager.Instance.dictGoods.GetModel(curComposeData.material.ObjId);
			materialNameLabel.text = "[ffd386]" + model.goodsName + "[-]";
			int num = GoodsManager.Instance.GetGoodsNum(model.goodsId);
			string label = num.ToString();
			
			// The owned count turns red when it is below the required number, e.g. owning 3 of 5
			// shows a red 3 followed by /5.
			if(num < curComposeData.material.Num)
			{
				label = "[ff0000]" + label + "[-]";
			}
			else
			{
				label = "[ffd386]" + label + "[-]";
			}
			
			materialNumLabel.text = label + "/" + curComposeData.material.Num + "[-]";
            materialIcon.Init(model.goodsId, false, true, null);
            // The cost label shows the recipe's cost Num, even though the icon and name come from
            // the material.
            materialCostLabel.text = curComposeData.cost.Num.ToString();
		}
        
		public void OnClickAction()
		{
			// Only a yes answer plays the sound and sends the request, which uses the recipe's
			// talismanId as the config id.
			BoxManager.intance.CreatYesAndNoBox(GetLanguage("ok"), GetLanguage("cancel"), string.Format(GetLanguage("baowuhechengTip"), curComposeData.name), (bool result) =>
			{
				if (result)
				{
                    GameAudioMgr.Inst.Play("fabaohecheng");
					SendHttpRequestCompose(curComposeData.talismanId);
				}
			}, false);
		}
		
		public override void Close()
		{
			base.Close();
		}
		
		#region compose
		protected void SendHttpRequestCompose(int talismanConfigId)
		{
			CSComposeTalisman body = new CSComposeTalisman();
			body.talismanConfigId = talismanConfigId;
			NetManager.Instance.SendHttp(OpDefine.CSComposeTalisman, body, OnComposeResponse, null, true, true, NetManager.SEND_TYR_COUNT);
		}
		
		private void OnComposeResponse(ReceivedPacket receiveData , bool bSuccess)
		{
			if(bSuccess)
            {
				SCComposeTalisman scProto = (SCComposeTalisman)receiveData.GetPacketBody(OpDefine.SCComposeTalisman);
				if(scProto != null)
				{
					LogFact.Inst().LogMsg("合成宝物成功！宝物id：" + scProto.talismanConfigId);
					// The material line is refreshed from GoodsManager before the new talisman is
					// added to TalismanManager.
					SetMaterialShowInfo();
					TalismanManager.Instance.AddTalismanInfo(TalismanData.GetTalismanData(scProto.talismanInfo));
					return;
				}
			}
			LogFact.Inst().LogError("合成宝物失败！");
		}
		#endregion
	
		protected string GetLanguage(string keyString)
		{
			return LanguageManager.Instance.GetText("Talisman", keyString);
		}
	}
	
	public class TalismanComposeInfo
	{
		public int talismanId;
		public int goodId;
		public string desc;
		public int durability;
		public List<int> type;
        public Item material;
        public Item cost;
		public string name;
        public List<string> attrNameList;
		public int advanceLevel;

        /// <summary>
        /// Builds one entry per server entry, taking goodId and name from the goods dictionary by
        /// goodsId and copying each attribute name into a fresh list.
        /// </summary>
        public static List<TalismanComposeInfo> GetList(List<CysaVel.PB.ComposeInfo> list)
		{
			List<TalismanComposeInfo> compose = new List<TalismanComposeInfo>();
			
			foreach(CysaVel.PB.ComposeInfo s in list)
			{
				TalismanComposeInfo tmp = new TalismanComposeInfo();
				tmp.talismanId = s.talismanId;


				DictGoods.Model model = DictDataManager.Instance.dictGoods.GetModel(s.goodsId);
				tmp.goodId = model.goodsId;
				tmp.name = model.goodsName;
				tmp.desc = s.composeDesc;
				tmp.durability = s.durability;
				tmp.type = s.type;
                tmp.material = Item.GetItemBySelectedItem(s.compoundMaterial);
                tmp.cost = Item.GetItemBySelectedItem(s.compoundCost);
				
                tmp.attrNameList = new List<string>();
				
                foreach(string str in s.attrNames)
                {
                    tmp.attrNameList.Add(str);
                }
				
				tmp.advanceLevel = s.level;
				
				if(!compose.Contains(tmp))
				{
					compose.Add(tmp);	
				}
				else
				{
					LogFact.Inst().LogError("法宝中包含相同的！");	
				}
			}
			
			return compose;
		}
	}
}
