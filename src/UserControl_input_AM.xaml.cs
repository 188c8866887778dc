/*
 * Input control for an analog-measurement code. Entry holds the typed text, Value_string builds a
 * seven-character code from it and checks it with dataElement.is_valid, and setting a code selects
 * the matching combo item.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.CSharp.RuntimeBinder;

namespace MasterMapper
{
	public partial class UserControl_input_AM : UserControl_input_base
	{
		public UserControl_input_AM ( )
		{
			InitializeComponent ( );
			this.theNumber.DataContext = this;
		}


		string entry;
		public string Entry
		{
			get
			{
				if ( entry == null )
					return "";
				else
					return entry;
			}

			set
			{
				// Raises the change notification only when the value actually differs.
				if ( this.entry != value )
				{
					this.entry = value;
					InvokePropertyChanged ( "Entry" );
				}
			}
		}

		public override string Value_string
		{
			get
			{
				string padded = "00" + this.Entry + "00";
				// Codes are capped at seven characters, for example "12345" pads to "001234500"
				// and becomes "0012345", while "1" stays "00100".
				string code = padded.Length < 7 ? padded : padded.Substring ( 0,7 );
				return dataElement.is_valid ( dataElement.AnalogMeasurement,code ) == false ? "" : code;
			}

			set
			{
				if ( dataElement.is_valid ( dataElement.AnalogMeasurement,value ) )
				{
					// Skips the two leading characters. If no item matches or the code is invalid,
					// Entry keeps its old value.
					var AM_number = value.Substring ( 2,5 );
					foreach ( object x in this.theCombo.Items )
					{
						if ( x.ToString ( ).StartsWith ( AM_number ) )
						{
							this.Entry = x.ToString ( );
							return;
						}
					}
				}
			}
		}
	}
}
