// Stand-in for the code protector's string table, which can't be had here. It decodes nothing
// and returns no name: every look-up throws. Only the group checks of
// UserControl_List_base.CheckValidity reach it, and this program's entries never enter them.
namespace MasterMapper
{
    internal static class StringTable
    {
        internal static string Get(int id)
        {
            throw new System.NotSupportedException("The code protector's string table is not available (string " + id + ").");
        }
    }
}
