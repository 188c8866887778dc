/*
 * Applies list edits to the items of a list control and keeps its view and selection in step with
 * them. Commands from a navigator reorder, remove, append or group items. Commands from an editor
 * insert, append or replace an object that the editor supplies. Each successful edit ends with
 * Redraw and GoToAndSelectItemInView, so the view shows the changed list. Mouse handlers make a
 * click select a single row and pass that row's object to Callback_from_list, and the rest of the
 * code joins error lines and raises property-change notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
{
    public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs one navigator command on Items against the current selection; when groupable, the
        /// move, cut and add commands first clear links so groups are not left holding shifted
        /// positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Action_FromNavigator(NavigatorActions action)
        {
            switch (action)
            {
                // Move up needs a selection that is not already the first row.
                case NavigatorActions.ACTION_up: if (GetSelectedIndex() > 0)
                                                          {
                                                              // The index is saved before the swap so the moved
                                                              // item can be reselected at its new place, e.g.
                                                              // selected 3 swaps with 2 and row 2 is then
                                                              // selected.
                                                              int savedindex = GetSelectedIndex(); if (groupable) { UnlinkAllObjectsInList(); }
                                                              object o = Items[GetSelectedIndex()];
                                                              Items[GetSelectedIndex()] = Items[GetSelectedIndex() - 1];
                                                              Items[GetSelectedIndex() - 1] = o;
                                                              GoToAndSelectItemInView(savedindex - 1); Redraw();
                                                          }
                    break;
                // Move down needs a selection with a row below it, so the valid range is 0 to
                // Count-2.
                case NavigatorActions.ACTION_down: if (GetSelectedIndex() >= 0 && GetSelectedIndex() < (Items.Count - 1))
                                                        {
                                                            int savedindex = GetSelectedIndex(); if (groupable) { UnlinkAllObjectsInList(); }
                                                            Object o = Items[GetSelectedIndex()];
                                                            Items[GetSelectedIndex()] = Items[GetSelectedIndex() + 1];
                                                            Items[GetSelectedIndex() + 1] = o;
                                                            GoToAndSelectItemInView(savedindex + 1); Redraw();
                                                      }
                    break;
                // Cut removes only the selected item.
                case NavigatorActions.ACTION_cut:
                                                    if (GetSelectedIndex() >= 0)
                                                    {
                                                        int savedindex = GetSelectedIndex();
                                                        if (groupable) { UnlinkAllObjectsInList(); }
                                                    
                                                        Items.RemoveAt(GetSelectedIndex());
                                                        // Selects the row above the removed one, e.g.
                                                        // cutting index 4 selects 3.
                                                        GoToAndSelectItemInView(savedindex - 1); Redraw();
                                                    }
                                                    break;
                case NavigatorActions.ACTION_add: {
                                                      // Length cap comes from the callback when one is
                                                      // set, otherwise 1000; the add is skipped silently
                                                      // at the cap.
                                                      int allowedListLength = Callback_GetListlength != null
                                                             ? Callback_GetListlength(0)
                                                             : 1000;
                                                      if (Items.Count < allowedListLength) {
                                                          if (groupable) {
                                                              UnlinkAllSelectedObjectsInList();
                                                              UnlinkAllObjectsInList();
                                                          }
                                                          // The new item is a default instance of TypeInList
                                                          // built through its public parameterless
                                                          // constructor, which Activator.CreateInstance needs.
                                                          Items.Add(Activator.CreateInstance(TypeInList));
                                                          // After appending, the selection jumps to the first
                                                          // row, not to the new last one.
                                                          GoToAndSelectItemInView(0);
                                                          Redraw();
                                                      }
                                                  }
                                                  break;
                case NavigatorActions.ACTION_link: if (groupable)
                                                    {
                                                        // Links the selected items into a group; a negative
                                                        // result means nothing was linked, so the view is
                                                        // left as it is.
                                                        int linkstart = LinkIntItemsInList(_theView.SelectedItems);

                                                        if (linkstart >= 0)
                                                        {
                                                            Redraw();
                                                            GoToAndSelectItemInView(linkstart);
                                                        }
                                                    }
                                                    break;
                // Only the unlink calls depend on groupable; the redraw and the reset of the
                // selection to row 0 happen in every case.
                case NavigatorActions.ACTION_unlink: if (groupable) { UnlinkOneObjectInList(GetSelectedIndex()); UnlinkAllSelectedObjectsInList(); }
                    Redraw();
                    GoToAndSelectItemInView(0);
                    break;
            }
            // The result is 0 whatever the command did.
            return 0;
        }

        /// <summary>
        /// Runs an editor command where data.Item1 is the object and data.Item2 the command;
        /// replace overwrites the selected item, clears links when groupable and then selects row
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Action_FromEditor(Tuple<Object, EditbuttonActions> data)
        {
            EditbuttonActions action = data.Item2;
            switch (action)
            {
                // _add new : to be inserted at current position
                case EditbuttonActions.ACTION_add: int allowedListLength = Callback_GetListlength != null
                                                           ? Callback_GetListlength(0)
                                                           : 1000;
                    // Both add variants use the same length cap as the navigator, the callback
                    // value or 1000.
                    if (Items.Count < allowedListLength) {
                        // Insert underneath active position       SelecteIndex is position in the view, that is first or last of display
                        int index = GetSelectedIndex() >= 0 ? GetSelectedIndex() : 0;

                        // Insert takes the selected position and pushes the selected item down,
                        // e.g. with row 2 selected the new object becomes row 2 and the old one
                        // row 3; with no selection it goes to the top.
                        Items.Insert(index, data.Item1); GoToAndSelectItemInView(index);
                        if (groupable) {
                            UnlinkAllSelectedObjectsInList();
                            UnlinkAllObjectsInList();
                        }
                        Redraw();
                    }
                    break;
                // _add new at end of the list
                case EditbuttonActions.ACTION_addAtEnd: int allowedListLength2 = Callback_GetListlength != null
                                                                                      ? Callback_GetListlength(0)
                                                                                      : 1000;
                    if (Items.Count < allowedListLength2)
                    {
                        // Appending at the end keeps existing links and selects the new last row.
                        Items.Add(data.Item1); Redraw(); GoToAndSelectItemInView(Items.Count - 1);
                    }
                    break;
                // _replace existing_replace the data
                case EditbuttonActions.ACTION_replace: if (GetSelectedIndex() >= 0) { Items[GetSelectedIndex()] = data.Item1; if (groupable) { UnlinkAllSelectedObjectsInList(); UnlinkAllObjectsInList(); } Redraw(); GoToAndSelectItemInView(0); }
                    break;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing first means a press replaces any multi-selection with the pressed row
            // alone.
            _theView.SelectedItems.Clear();
            ListViewItem Item = sender as ListViewItem;
            if (Item != null)
            {
                Item.IsSelected = true;
                _theView.SelectedItem = Item.Content;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ListViewItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ListViewItem Item = sender as ListViewItem;
            // The object is passed on only if its row is still selected when the button is
            // released.
            if (Item != null && Item.IsSelected)
            {
                object o = Item.Content;
                if (Callback_from_list != null) { Callback_from_list(o); }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string concatErrorlist(List<string> errorlist)
        {
            // Each message is followed by a newline, so ["a","b"] gives "a", newline, "b",
            // newline; a null or empty list gives an empty string.
            String result = "";
            if (errorlist != null)
            {
                if (errorlist.Count() != 0)
                {
                    foreach (string er in errorlist)
                    {
                        result += er + Environment.NewLine;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// The event is stored in the field propertyChanged, which NotifyPropertycChanged raises.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyPropertycChanged(string info)
        {
            // Raising with no subscribers is skipped; info is sent as the changed property's name.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
