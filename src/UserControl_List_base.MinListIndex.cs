using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;

namespace MasterMapper
{
    public partial class UserControl_List_base : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        //
        // Get the lowest index of all selected items
        //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int MinListIndex(System.Collections.IList e)
        {
            int iSelectedListItemsCount = e.Count;
            // Grouping needs at least two entries, so an empty or single selection returns -1.
            if (iSelectedListItemsCount > 1)
            {
                //
                // Place all selected items into object array, get their indices and find minimal index
                //
                int[] iaSelectedListItemIndices = new int[iSelectedListItemsCount];
                object[] oaListItems = new object[iSelectedListItemsCount];
                int i = 0;
                foreach (dynamic oListItem in e)
                {
                    oaListItems[i] = oListItem;
                    iaSelectedListItemIndices[i++] = _theView.Items.IndexOf(oListItem);
                }

                //
                // Check that all selected items share name and delimiter, are not personalized and are no groups
                //
                dynamic oFirstItem = oaListItems[0];
                string sFirstItemName = oFirstItem.Name.Value;
                string sFirstItemDelimiter = oFirstItem.Delimiter.Value;

                foreach (dynamic oA in oaListItems)
                {
                    if (oA.Name.Value != sFirstItemName)
                    {
                        return -1;
                    }

                    if (oA.Delimiter.Value != sFirstItemDelimiter)
                    {
                        return -1;
                    }

                    // A Personalized_Delimiter of "." marks an entry that is not yet personalized.
                    // Any other value, including an earlier group stamp, rejects the whole
                    // selection.
                    if (oA.Personalized_Delimiter.Value != ".")
                    {
                        return -1;
                    }

                    if (oA.TypeOfElement.Text == "GROUP")
                    {
                        return -1;
                    }
                }


                //
                // Reorder selected items
                //
                object[] sortedListItems = new object[iSelectedListItemsCount];

                // This is a starting value for the minimum search. Any list index below it wins.
                int iMinimal = 999999;
                for (int n = 0; n < iSelectedListItemsCount; n++)
                    if (iaSelectedListItemIndices[n] < iMinimal)
                        iMinimal = iaSelectedListItemIndices[n];

                // Each item goes to the slot given by its offset from the lowest index. Indices
                // 12, 10, 11 fill slots 2, 0, 1. A gap in the selection would push an offset past
                // the array end, so such a selection is no group.
                for (int n = 0; n < iSelectedListItemsCount; n++)
                {
                    if (iaSelectedListItemIndices[n] - iMinimal >= iSelectedListItemsCount)
                        return -1;
                    sortedListItems[iaSelectedListItemIndices[n] - iMinimal] = oaListItems[n];
                }

                ((dynamic)sortedListItems[0]).Personalized_Delimiter.Value = iSelectedListItemsCount.ToString();
                // Every other entry in the group gets that fixed string with its 1-based group
                // position appended, so the entry at offset n gets the string followed by n.
                for (int n = 1; n < iSelectedListItemsCount; n++)
                    ((dynamic)sortedListItems[n]).Personalized_Delimiter.Value = "837DB94DBE080AF138F1208D1E60E27E29081C078976983D01079DF7F9761B29CD0D001993847FA9" + n.ToString();

                // The caller gets the lowest list index only when the group was stamped. Otherwise
                // it gets -1.
                return iMinimal;
            }
            else
                return -1;
        }
    }

}
