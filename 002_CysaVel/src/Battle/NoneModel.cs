/*
 * Model variant whose load and destroy are no-ops, leaving heroModel unset.
 */
namespace Battle
{
    /// <summary>
    /// 无模型类
    /// </summary>
    public class NoneModel : ModelBase
    {
        public override void LoadModel()
        {

        }

        public override void DestroyModel()
        {

        }
    }
}
