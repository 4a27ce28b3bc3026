using System;

namespace Battle.Engine
{
    /// <summary>
    /// Makes the behaviour a table row names: the name of an HB_ class, with or without the "HB_"
    /// prefix (case sensitive). An unknown name gives the base behaviour, which never passes its
    /// check.
    /// </summary>
    public class HeroBehaviourFactory
    {
        public static HeroBehaviour GetBehaviour(string behaviourName)
        {
            Type type = null;
            if (!string.IsNullOrEmpty(behaviourName))
            {
                type = typeof(HeroBehaviour).Assembly.GetType("Battle.Engine." + behaviourName);
                if (type == null || !type.IsSubclassOf(typeof(HeroBehaviour)))
                    type = typeof(HeroBehaviour).Assembly.GetType("Battle.Engine.HB_" + behaviourName);
            }
            if (type == null || !type.IsSubclassOf(typeof(HeroBehaviour)))
                return new HeroBehaviour();
            return (HeroBehaviour)Activator.CreateInstance(type);
        }
    }
}
