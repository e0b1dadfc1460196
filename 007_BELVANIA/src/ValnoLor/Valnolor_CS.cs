/*
 * Declares CheckTableStatus, a parameterless void delegate, in the ValnoLor namespace.
 */
namespace BELVANIA.ValnoLor
{
    public delegate void CheckTableStatus();
}
