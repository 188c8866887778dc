using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_input_bool.xaml
	/// </summary>
	public partial class UserControl_input_bool : UserControl_input_base
		{
		/// <summary>
		/// Raw stored text; it is already replaced by "L" whenever the setter rejects a value.
		/// </summary>
		String theValue_string;

		bool is_A = false;


		public UserControl_input_bool()
			{
			InitializeComponent();

			theNumber.DataContext = this;
			}

		public override string Value_string
			{
			get
				{
				// Falls back to "L" so callers never receive a value outside the "A/L" set.
				if (!dataElement.is_valid( "A/L", theValue_string ))
					{
					return "L";
					}
				else
					{
					return theValue_string;
					}
				}

			set
				{
				theValue_string = (dataElement.is_valid( "A/L", value ))
					? value
					: "L";

				// The label shows the incoming value even when the stored value has fallen back to
				// "L".
				theNumber.Content = value;
				}
			}

		#region handler

		private void theNumber_MouseDown( object sender, MouseButtonEventArgs e )
			{
			// The toggle flips the current value, so a click after an outside Set changes it too.
			is_A = Value_string != "A";
			Value_string = (is_A) ? "A" : "L";
			}
		#endregion
		}
	}
