/*
 * Placeholder input whose value always reads "---" and whose setter discards whatever is written.
 */
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_input_disabled.xaml
	/// </summary>
	public partial class UserControl_input_disabled : UserControl_input_base
		{
		public UserControl_input_disabled()
			{
			InitializeComponent();
			}

		public override string Value_string
			{
			get {
				return "---";
				}

			set {
				}
			}
		}
	}
