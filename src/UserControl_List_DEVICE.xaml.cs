/*
 * Configures the list base class for data_DEVICE items, with position numbers, no grouping, and a
 * list length taken from ParseManagers.Action_GetNumberOfPorts.
 */
using Encryption;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;



namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_List_DEVICE.xaml
	/// </summary>
	public partial class UserControl_List_DEVICE : UserControl_List_base
		{
		public UserControl_List_DEVICE()
			{
			TypeInList			= typeof( data_DEVICE );
			AddPositionNumbers	= true;
			groupable			= false;
			Callback_GetListlength	= ParseManagers.Action_GetNumberOfPorts;
			
			InitializeComponent();

			// theView is a named XAML element, so it exists only after InitializeComponent has
			// run.
			_theView = theView;

			theNavigator.callback = Action_FromNavigator;
			Items = new List<object>();
			}
		}
	}
