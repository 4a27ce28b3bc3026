/*
 * Extends PropertyInfluenceBuffer with extra influences. When otherInfluence is not empty,
 * BeginEffect splits it on ';' and parses each piece, and each influnceParams key, into an
 * Influence, which it stores in otherInfluence and applies. EndEffect removes these influences
 * after the base class stops the timers.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using UnityEngine;

namespace Battle.Engine
{
	public class MultiPIBuffer : PropertyInfluenceBuffer
	{
		public List<Influence> otherInfluence= new List<Influence>();
		public MultiPIBuffer()
		{

		}

		protected override void BeginEffect() 
		{
			base.BeginEffect();

			if (!string.IsNullOrEmpty(modelData.otherInfluence))
			{
				string[] infs = CommonUtil.GetSplitString(modelData.otherInfluence,';');
				DictHeroSkillReleaseBuff.Model tempModel = modelData.Clone();
				for (int i=0;i<infs.Length;++i)
				{
					string curInfs = infs[i];
					// Each piece is bound to a cloned model whose factorString is set to that
					// piece; the influnceParams keys are bound to dict_model instead.
					tempModel.factorString = curInfs;
					Influence inf = Influence.Parse(curInfs);
					inf.SetData(tempModel);
					otherInfluence.Add(inf);


					AddInf(inf);
				}
				foreach (KeyValuePair<string, string> influnceparam in influnceParams)
				{
					Influence tempInf = Influence.Parse(influnceparam.Key);
					tempInf.SetData(dict_model);
					otherInfluence.Add(tempInf);
					AddInf(tempInf);
				}
			}
		}

		protected override void EndEffect(ref EngineExportOnceData onceData)
		{
            base.EndEffect(ref onceData);

			if (!string.IsNullOrEmpty(modelData.otherInfluence))
			{
				for (int i = 0;i<otherInfluence.Count;++i)
				{
					RemoveInfluence(otherInfluence[i], ref onceData);
				}
			}
		}
	}
}
