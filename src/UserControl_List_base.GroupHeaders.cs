/*
 * Clears the Header text of list items, reached through each item's dynamic Content, either for
 * the whole list or for the run of headers around one item.
 */
namespace MasterMapper {
    public partial class UserControl_List_base : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetGroupHeaders(int index) {
            if (index >= 0) {
                // An item whose header is already empty is left as is, and its neighbours are not
                // touched.
                if (((dynamic)Items[index]).Content.Header != "") {
                    for (int above = index - 1; above >= 0; above--) {
                        string header = ((dynamic)Items[above]).Content.Header;
                        // Headers starting with two spaces are cleared, and the walk keeps going
                        // upward.
                        if (header.StartsWith("  ")) {
                            ((dynamic)Items[above]).Content.Header = "";
                            continue;
                        }
                        if (header == "")
                            break;
                        ((dynamic)Items[above]).Content.Header = "";
                        break;
                    }
                    // Downward, only the unbroken run of two-space-indented headers right after
                    // the index is cleared.
                    for (int i = index + 1; i < Items.Count; i++) {
                        if (!((string)((dynamic)Items[i]).Content.Header).StartsWith("  "))
                            break;
                        ((dynamic)Items[i]).Content.Header = "";
                    }
                    ((dynamic)Items[index]).Content.Header = "";
                    return;
                }
            } else {
                // A negative index clears every item's header.
                for (int j = 0; j < Items.Count; j++) {
                    dynamic entry = Items[j];
                    entry.Content.Header = "";
                }
            }
        }
    }
}
