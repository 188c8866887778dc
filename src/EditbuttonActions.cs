/*
 * Four edit button action values, numbered 0 to 3 in declaration order.
 */
namespace MasterMapper
{
    public enum EditbuttonActions
    {
        ACTION_replace,
        ACTION_add,
        ACTION_addAtEnd,
        ACTION_check
    };
}
