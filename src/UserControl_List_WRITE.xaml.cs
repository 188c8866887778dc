/*
 * Lists data_WRITE records in a groupable list without position numbers. It shows a short warning
 * label whose tooltip carries the full error text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Encryption;
using System.Windows.Controls;

namespace MasterMapper
{
	public partial class UserControl_List_WRITE : UserControl_List_base
	{
		public UserControl_List_WRITE()
        {
            TypeInList = typeof(data_WRITE);
			AddPositionNumbers = false;
            groupable = true;
            Callback_GetListlength = null;

            InitializeComponent();
            // This can only run after InitializeComponent, which creates theView.
            _theView = theView;

			theNavigator.callback = Action_FromNavigator;
            Items = new List<Object>();
        }

        /// <summary>
        /// Shows a summary of the given errors in the error label, with the full list as tooltip
        /// </summary>
        public void updateErrorlist(List<String> errorlist)
        {
            var errors = concatErrorlist(errorlist);
            if (errors != "")
            {
                Errorlabel.Content = "Entry problems";
            } else
            {
                Errorlabel.Content = "";
            }
            Errorlabel.ToolTip = errors;
        }

	}
}
