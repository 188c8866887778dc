/*
 * Lists data_READ rows on top of UserControl_List_base. The constructor sets the list up for
 * data_READ items, without position numbers, groupable, and with no list-length callback, then
 * wires the navigator and starts an empty item list. updateErrorlist turns error strings into a
 * marker and a tooltip.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.CompilerServices;



namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_List_READ.xaml
    /// </summary>
    public partial class UserControl_List_READ : UserControl_List_base
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserControl_List_READ()
        {
            MasterMapper.Checker.check_dummy_use();
            // Required to initialize variables
            TypeInList = typeof(data_READ);
            AddPositionNumbers = false;
            groupable = true;
            base.Callback_GetListlength = null;
            this.InitializeComponent();
            // theView exists only after InitializeComponent, so this assignment must follow it.
            this._theView = theView;
            //
            // bind local to global functions
            //
            this.theNavigator.callback = this.Action_FromNavigator;
            // create List of Items
            this.Items = new List<Object>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateErrorlist(List<String> errorlist)
        {
            // The label shows "(!)" only when the joined text is non-empty. The tooltip is always
            // replaced, so it is empty when there are no errors.
            string info = concatErrorlist(errorlist);
            if (info != "")
            {
                this.Errorlabel.Content = "(!)";
            }
            else
            {
                this.Errorlabel.Content = "";
            }
            this.Errorlabel.ToolTip = info;
        }
    }
}
