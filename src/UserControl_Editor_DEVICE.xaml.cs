/*
 * Edits one device record (enable, connected, timeout, Modbus ID, IP, port) by copying a
 * data_DEVICE into six input controls and back, and marks each input using the dataset's own
 * validity check. InitManagers fills the manager choice lists and then resets the form by calling
 * Set with a new data_DEVICE. Get reads the inputs into a fresh data_DEVICE, and edit-button
 * clicks are routed to Action_FromEditbuttons.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_Editor_DEVICE.xaml
	/// </summary>
	public partial class UserControl_Editor_DEVICE : UserControl_Editor_base
		{
		public UserControl_Editor_DEVICE()
			{
			InitializeComponent();

			theEditbuttons.callback = Action_FromEditbuttons;

			panel.DataContext = this;
			}


		#region inerface-implementations

		public override void InitManagers()
			{
			// Clearing first keeps repeated calls from appending duplicate entries to the combos.
			input_Enable.input_A.theCombo.Items.Clear();
			input_Timeout.input_A.theCombo.Items.Clear();

			foreach (string item in ManagerValuesEnum.AMenum())
				{
				input_Enable.input_A.theCombo.Items.Add( item );
				input_Timeout.input_A.theCombo.Items.Add( item );
				}

			input_Enable.input_A.theCombo.SelectedIndex	= 0;
			input_Timeout.input_A.theCombo.SelectedIndex = 0;


			input_Enable.input_L.theCombo.Items.Clear();
			input_Connected.input_L.theCombo.Items.Clear();

			foreach (string item in ManagerValuesEnum.LMenum())
				{
				input_Enable.input_L.theCombo.Items.Add( item );
				}

			// Connected offers only the writeable L entries, while Enable gets the full LMenum
			// list.
			foreach (string item in ManagerValuesEnum.LMenum_writeable())
				{
				input_Connected.input_L.theCombo.Items.Add( item );
				}

			input_Enable.input_L.theCombo.SelectedIndex		= 0;
			input_Connected.input_L.theCombo.SelectedIndex  = 0;
			Set( new data_DEVICE() );
			}



		public override void Set( object theDataset )
			{
			// A dataset of any other type throws InvalidCastException here.
			data_DEVICE dataset = (data_DEVICE)theDataset;

			input_Enable.Set( dataset.Enable );
			input_Connected.Set( dataset.Connected );
			input_Timeout.Set( dataset.Timeout );
			input_ModbusID.Set( dataset.ModbusID );
			input_IP.Set( dataset.IP );
			input_Port.Set( dataset.Port );

			Dictionary<string, bool> element_properties;
			// CheckValidity both returns the error list and fills element_properties; the keys
			// used below must match its labels exactly, or the lookup throws KeyNotFoundException.
			ErrorList = dataset.CheckValidity( out element_properties );

			input_Enable.Set_IsOK(	element_properties["Device Enable"] );
			input_Connected.Set_IsOK(	element_properties["Device Connected"] );
			input_Timeout.Set_IsOK(	element_properties["Device Timeout"] );
			input_ModbusID.Set_IsOK(	element_properties["Device Modbus ID"] );
			input_IP.Set_IsOK(	element_properties["Device IP address"] );
			input_Port.Set_IsOK(	element_properties["Device Port"] );
			}



		public override object Get()
			{
			data_DEVICE dataset = new data_DEVICE();

			// No validity check runs here; the result reflects the inputs exactly as they stand.
			dataset.Enable			= input_Enable.Get();
			dataset.Connected		= input_Connected.Get();
			dataset.Timeout			= input_Timeout.Get();
			dataset.ModbusID		= input_ModbusID.Get();
			dataset.IP				= input_IP.Get();
			dataset.Port			= input_Port.Get();

			return dataset;
			}
		#endregion

		}
	}
