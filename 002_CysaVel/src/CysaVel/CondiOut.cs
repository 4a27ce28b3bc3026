/*
 * Holds one condition's result: whether it is met and its coloured description text.
 */
namespace CysaVel
{
    public class CondiOut
    {
        public bool satisfy = false;
        public string desc = string.Empty;
    }
}
