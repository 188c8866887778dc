using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace MasterMapper
{
    public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
    {

        #region Fields
        public Func<object, int> Callback_from_list;
        public Type TypeInList;
        public bool AddPositionNumbers;
        public bool groupable;
        public Func<int, int> Callback_GetListlength;
        public ListView _theView;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserControl_List_base()
        {
        }
        private List<object> _items;
        public List<object> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                // Assigning a list redraws at once; if Items is null and numbering is on, the loop
                // throws.
                Redraw();
            }
        }
        private PropertyChangedEventHandler propertyChanged;

        int _selectedIndex
        {
            get
            {
                return _theView.SelectedIndex;
            }
            set
            {
                _theView.SelectedIndex = value;
            }
        }

        public int GetSelectedIndex()
        {
            return _selectedIndex;
        }

        /// <summary>
        /// Selects the entry at index, brings it into view and hands it on to the owner's editor, as
        /// a click on it does; an index below 0 selects the first.
        /// </summary>
        public void GoToAndSelectItemInView(int index)
        {
            index = index < 0 ? 0 : index;
            if (index < _theView.Items.Count)
            {
                _selectedIndex = index;
                _theView.ScrollIntoView(_theView.Items[index]);
                if (Callback_from_list != null) { Callback_from_list(_theView.Items[index]); }
            }
        }

        // Groups (WRITE and READ): a head entry whose Grouplength is the count N, followed by its
        // N-1 members whose Grouplength starts with "NUL"; an entry on its own has Grouplength 1.

        /// <summary>
        /// Links the selected entries, which must follow each other and share device and rate, into
        /// one group. Returns the first index, or -1 when nothing was linked.
        /// </summary>
        public int LinkIntItemsInList(System.Collections.IList selected)
        {
            List<int> indices = selected.Cast<object>().Select(item => Items.IndexOf(item)).OrderBy(index => index).ToList();
            if (indices.Count < 2 || indices.Last() - indices.First() != indices.Count - 1)
                return -1;
            dynamic first = Items[indices[0]];
            foreach (dynamic entry in indices.Select(index => Items[index]))
            {
                if (entry.Devicenumber.value != first.Devicenumber.value || entry.Ratenumber.value != first.Ratenumber.value)
                    return -1;
            }
            indices.ForEach(UnlinkOneObjectInList);
            foreach (int index in indices)
            {
                ((dynamic)Items[index]).Grouplength = new dataElement(index == indices[0] ? indices.Count.ToString() : Constants.false_identifier_Grouplength, Constants.type_number);
            }
            return indices[0];
        }

        /// <summary>
        /// Returns the group of the entry at index to entries on their own.
        /// </summary>
        public void UnlinkOneObjectInList(int index)
        {
            if (index < 0)
                return;
            int head = index;
            while (head > 0 && ((dynamic)Items[head]).Grouplength.value.StartsWith(Constants.false_identifier_Grouplength))
                head--;
            int end = head + 1;
            while (end < Items.Count && ((dynamic)Items[end]).Grouplength.value.StartsWith(Constants.false_identifier_Grouplength))
                end++;
            for (int i = head; i < end; i++)
            {
                ((dynamic)Items[i]).Grouplength = new dataElement("1", Constants.type_number);
            }
        }

        public void UnlinkAllObjectsInList()
        {
            foreach (dynamic entry in Items)
            {
                entry.Grouplength = new dataElement("1", Constants.type_number);
            }
        }

        public void UnlinkAllSelectedObjectsInList()
        {
            foreach (object item in _theView.SelectedItems)
            {
                UnlinkOneObjectInList(Items.IndexOf(item));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redraw()
        {
            // Clamped to 0 so that when nothing is selected, the first row is reselected after the
            // redraw.
            int storeIndex = _selectedIndex < 0 ? 0 : _selectedIndex;
            if (AddPositionNumbers)
            {
                int indx = 1;
                foreach (var item in Items)
                {
                    // Every item must expose Number at runtime, or this throws.
                    dynamic entry = item;
                    entry.Number.value = (indx++).ToString();
                }
            }
            List<string> invalidEntries = this.CheckValidity();
            if (Callback_from_list != null)
            {
                Callback_from_list(invalidEntries);
            }

            // Clearing ItemsSource first makes the view rebind even when Items is the same list
            // instance, so changed position numbers show up.
            this._theView.ItemsSource = null;
            this._theView.ItemsSource = Items;

            if (_theView.Items.Count > storeIndex)
            {
                object SelectedItem = _theView.Items[storeIndex];
                var container = _theView.ItemContainerGenerator.ContainerFromItem(SelectedItem);
                // A container may not exist yet after rebinding; UpdateLayout generates it so the
                // mouse handlers get a row.
                if (container == null) { _theView.UpdateLayout(); container = _theView.ItemContainerGenerator.ContainerFromItem(SelectedItem); }
                // Selection is restored by replaying the mouse-down and mouse-up handlers with a
                // null event argument, not by setting the index.
                this.ListViewItem_PreviewMouseLeftButtonDown(container, null);
                this.ListViewItem_PreviewMouseLeftButtonUp(container, null);
            }

        }
    }


}
