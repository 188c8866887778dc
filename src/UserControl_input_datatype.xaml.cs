/*
 * Input for a data type that cycles through five values on each mouse click. It stores a value
 * only when dataElement.is_valid accepts it for "DataTypes" and stores "BYTE" otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_input_datatype.xaml
	/// </summary>
	public partial class UserControl_input_datatype : UserControl_input_base
		{
		String theValue_string;

		int currentIndex = 0;


		public UserControl_input_datatype()
			{
			InitializeComponent();

			theNumber.DataContext = this;
			}

		public override string Value_string
			{
			get	{
				if (!dataElement.is_valid( "DataTypes", theValue_string ))
					{
					return "BYTE";
					}
				else
					{
					return theValue_string;
					}
				}

			set {
				theValue_string = (dataElement.is_valid( "DataTypes", value ))
					? value
					: "BYTE";

				// The label shows the value as given, even when the stored value fell back to
				// "BYTE".
				theNumber.Content = value;
				}
			}

		#region handler

		private void theNumber_MouseDown( object sender, MouseButtonEventArgs e )
			{
			// currentIndex is not synced with values set from outside, so the first click always
			// sets "8_bit_unsigned"; after index 4 the counter wraps back to 0.
			switch (currentIndex)
				{
				case 0:	Value_string = "8_bit_unsigned";	break;
				case 1:	Value_string = "8_bit_signed";		break;
				case 2:	Value_string = "16bit_unsigned";	break;
				case 3:	Value_string = "16_bit_signed";		break;
				case 4:	Value_string = "BYTE";				break;
				}


			currentIndex++;
			if (currentIndex > 4)
				{
				currentIndex = 0;
				}
			}
		#endregion
		}
	}
