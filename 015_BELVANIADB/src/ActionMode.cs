/*
 * Names the three modes in which the database configuration dialog can be opened.
 */
namespace BELVANIA.DB
{
    public enum ActionMode
    {
        Update,
        Create,
        Configure
    }


}
