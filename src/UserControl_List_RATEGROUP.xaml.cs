using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MasterMapper
{
    /// <summary>
    /// Interaktionslogik für UserControl_List_RATEGROUP.xaml
    /// </summary>
    public partial class UserControl_List_RATEGROUP : UserControl_List_base
    {
        //----------------------------------------------------------------------------------------------
        // init
        //----------------------------------------------------------------------------------------------
        public UserControl_List_RATEGROUP() : base() // must be called first
        {
            // Set before InitializeComponent so the base knows the row type when bindings are
            // created.
            TypeInList = typeof(data_RATEGROUP);    // runtime type of Content
            AddPositionNumbers = true;
            groupable = false;                  // no group headers in this table

            // No length callback is set for this list.
            Callback_GetListlength = null;

            InitializeComponent();

            // Hands the ListView to the base, which drives paging and position numbers through it.
            _theView = theView;        // "show" the bindings inside the control
            this.theNavigator.callback = this.Action_FromNavigator;   // assign callback for navigator actions
            // Starts with an empty list so the base never sees null Items.
            Items = new List<object>();
        }



    }  // eof class
}
