/*
 * Base for condition parameters. It holds the raw config string, which subclasses parse in Clear,
 * where they also reset their counters.
 */
namespace CysaVel
{
    public abstract class CondiParamBase
    {
        protected string configParam;

        public virtual void Clear()
        {
            
        }

        public virtual string ConfigParam
        {
            get
            {
                return configParam;
            }
            set
            {
                configParam = value;
            }
        }
    }
}
