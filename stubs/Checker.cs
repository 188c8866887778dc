// Stand-in for the code protector's runtime check (MasterMapper.Checker.check_dummy_use), which
// can't be had here. It checks nothing.
namespace MasterMapper
{
    internal static class Checker
    {
        internal static void check_dummy_use()
        {
        }
    }
}
