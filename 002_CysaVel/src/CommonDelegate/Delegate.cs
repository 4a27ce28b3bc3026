/*
 * A parameterless void delegate shared as a common callback type.
 */
namespace CommonDelegate
{
    public delegate void VoidDelegate();
}
