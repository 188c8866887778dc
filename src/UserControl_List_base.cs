using System;
using System.Collections.Generic;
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
            this.InitializeComponent();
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
        public event PropertyChangedEventHandler PropertyChanged;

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
                    // Every item must expose Data.positionNumber at runtime, or this throws.
                    dynamic entry = item;
                    entry.Data.positionNumber = (indx++).ToString();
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
