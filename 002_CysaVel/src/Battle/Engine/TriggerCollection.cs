/*
 * Combines several triggers under a boolean expression of trigger ids and reports once when the
 * expression holds. InitData tokenizes the text, converts it to reverse Polish order and creates
 * one trigger per distinct id, and Ready arms each with InnerTrigger. Whenever one fires,
 * InnerTrigger rebuilds the expression from each trigger's current state and evaluates it. A true
 * result makes ExportTrigger clear every trigger and call the stored callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace Battle.Engine
{
	/// <summary>
	/// 触发器组合
	/// </summary>
	public class TriggerCollection
	{
		protected Dictionary<int,EngineExeTrigger> triggerCollections = new Dictionary<int, EngineExeTrigger>();

		public TriggerCollection ()
		{
		}

		protected List<TokenWord> words; 


		protected void InnerTrigger(BaseTrigger trigger)
		{
			StringBuilder sb = new StringBuilder ();
			foreach (EngineExeTrigger exeTrigger in triggerCollections.Values) 
			{
				sb.Append ( "Trigger Collection " +exeTrigger.ToString() + " " + exeTrigger.Triggered + "----");
			}

			List<TokenWord> wordTri = new List<TokenWord> (words.Count);
			foreach (TokenWord word in words) 
			{
				// Plain and negated references alike are replaced by the referenced trigger's
				// current state: fired becomes "1" tagged BOOLEAN, not fired becomes "0" tagged
				// FALSE.
				if (word.tokenTag == (int)SyntaxWord.TRIGGER || word.tokenTag == (int)SyntaxWord.NEG_TRIGGER)
				{
					int triggerID = int.Parse(word.val);
					EngineExeTrigger tempTrigger = triggerCollections[triggerID];
					if (tempTrigger.Triggered)
					{
						wordTri.Add(new TokenWord("1", (int)SyntaxWord.BOOLEAN));
					}
					else
					{
						wordTri.Add(new TokenWord("0", (int)SyntaxWord.FALSE));
					}
				}
				else if (ReversePolishNotation.IsOperation(word))
				{
					wordTri.Add(new TokenWord(word.val, word.tokenTag));
				}
				else
				{
					// Any token that is neither a trigger reference nor an operator aborts the
					// evaluation with FormatException.
					throw new System.FormatException("format error");
				}
			}

			TokenWord result = ReversePolishNotation.CalculateTriggerCollection(wordTri);
			// Only a BOOLEAN-tagged result counts as true; any other tag leaves the triggers armed
			// for the next firing.
			if (result.tokenTag == (int)SyntaxWord.BOOLEAN) 
			{
				ExportTrigger();
			}
		}


		public void InitData(string str)
		{
			StringBuilder reversePolishNotation = new StringBuilder ("TriggerCollection:" + str + " ,reversePolishNotation:");
			words = GrammarAnalyzer.GrammarAnalyzerCell (str);
			ReversePolishNotation.ToReversePlishNotation (words, out words);
			foreach (TokenWord word in words) 
			{
				if (word.tokenTag == (int)SyntaxWord.TRIGGER || word.tokenTag == (int)SyntaxWord.NEG_TRIGGER)
				{
					int triggerID = int.Parse(word.val);
					// Repeated ids share one trigger, so an expression naming id 3 twice creates
					// it once.
					if (!triggerCollections.ContainsKey (triggerID)) 
					{
						EngineExeTrigger trigger = TriggerFactory.GetInitTrigger (DictDataManager.Instance, triggerID);
						triggerCollections [triggerID] = trigger;
					}
				}
				reversePolishNotation.Append (word.val + " ");
			}

		}

		public delegate void OnTriggerCollection(TriggerCollection trigger);

		protected OnTriggerCollection OnPostTrigger;	//只回调一次
		public void Ready(OnTriggerCollection triggerFun)
		{
			OnPostTrigger = triggerFun;
			foreach (KeyValuePair<int, EngineExeTrigger> item in triggerCollections) 
			{
				item.Value.Ready (new BaseTrigger.OnTrigger(InnerTrigger));
			}
		}

		public void Clear()
		{
			OnPostTrigger = null;
			foreach (KeyValuePair<int, EngineExeTrigger> item in triggerCollections) 
			{
				item.Value.Clear ();
			}
			triggerCollections.Clear ();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder ();
			foreach (KeyValuePair<int, EngineExeTrigger> item in triggerCollections) 
			{
				sb.Append (item.Value.ToString ());
			}
			return sb.ToString ();
		}

		/// <summary>
		/// Clears the triggers first, then copies and nulls the callback before calling it, so it
		/// runs at most once even if this is reached again.
		/// </summary>
		protected virtual void ExportTrigger()
		{
			foreach (KeyValuePair<int, EngineExeTrigger> item in triggerCollections)
			{
				item.Value.Clear ();
			}
			triggerCollections.Clear ();
			if (OnPostTrigger != null)
			{
				OnTriggerCollection onTrigger = OnPostTrigger;
				OnPostTrigger = null;
				onTrigger(this);
			}
		}
	}
}
