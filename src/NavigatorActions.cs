/*
 * Six navigator action values, numbered 0 to 5 in declaration order.
 */
using System.Windows;

namespace MasterMapper
{
    public enum NavigatorActions
    {
        ACTION_up,
        ACTION_down,
        ACTION_cut,
        ACTION_add,
        ACTION_link,
        ACTION_unlink
    };
}
