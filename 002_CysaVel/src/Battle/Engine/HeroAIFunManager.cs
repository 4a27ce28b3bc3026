/*
 * Builds a hero's AI functions and forwards lifecycle calls to them: the constructor looks up each
 * id's dictionary entry, asks the factory for an instance of its type, initialises it with the
 * hero and id, and stores it in list order. Ready, OrderUpdate and Clear then reach every function
 * in that order.
 */
using System.Collections.Generic;

namespace Battle.Engine {
    /// <summary>
    /// AIFun管理
    /// </summary>
    public class HeroAIFunManager : ILogicModel {
        public List<EngineAIFun> aiFuns;
        public EngineHero hero;

        /// <summary>
        /// A null id list leaves the list empty, and a repeated id adds a separate instance.
        /// </summary>
        public HeroAIFunManager(EngineHero hero, List<int> ai_fun_ids = null) {
            this.hero = hero;
            aiFuns = new List<EngineAIFun>();

            if (ai_fun_ids != null) {
                foreach (var id in ai_fun_ids) {
                    var model = DictDataManager.Instance.dictAiFunction.GetModel(id);
                    var aiFun = EngineAIFunFactory.GetAIEngineAIFun(model.ai_fun_type);
                    aiFun.InitData(hero, id);
                    aiFuns.Add(aiFun);
                }
            }
        }

        ///英雄上场后开始计算AI
        public void Ready() {
            foreach (var aiFun in aiFuns) {
                aiFun.Ready();
            }
        }
        ///FUN的执行顺序
        public void OrderUpdate() {

            // List order sets the order in which functions update.
            for (int i = 0; i < aiFuns.Count; i++) {
                aiFuns[i].OrderUpdate();
            }
        }
        public void Clear() {
            foreach (var fun in aiFuns) {
                fun.Clear();
            }
        }
    }
}
