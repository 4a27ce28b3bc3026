/*
 * Flag model whose hang-point lookup resolves to the root of the loaded model; loading,
 * destruction and hiding defer to ModelBase.
 */
using UnityEngine;
using Battle.Engine;

namespace Battle
{
    public class FlagModel : ModelBase
    {
        public override void LoadModel()
        {
            base.LoadModel();
        }

        /// <summary>
        /// The pos argument is ignored, and the result is null until heroModel exists.
        /// </summary>
        public override Transform GetMonoTrans(HangPointType pos)
        {
            if (heroModel != null)
            {
                return heroModel.gameObject.transform;
            }
            return null;
        }

        public override void DestroyModel()
        {
            base.DestroyModel();
        }


        public override void Hide()
        {
            base.Hide();
        }

        public void ChangeModel(int newHeroId)
        {
        }
    }

}
