// Stand-in for the code protector's string table (tiewuY91deJaZPbXaq.xt8YXGEvCoxwMhn2ro), which
// can't be had here. It decodes nothing and returns no name: every look-up throws. Only the group
// checks of UserControl_List_base.CheckValidity reach it, and this program's entries never
// enter them.
namespace tiewuY91deJaZPbXaq
{
    internal static class xt8YXGEvCoxwMhn2ro
    {
        internal static string uvINQFDLKN(int id)
        {
            throw new System.NotSupportedException("The code protector's string table is not available (string " + id + ").");
        }
    }
}
