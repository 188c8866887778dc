using System.Linq;
using System.Windows.Controls;

namespace MasterMapper
{
	/// <summary>
	/// Interaction logic for UserControl_input_bitfield.xaml: sixteen bits, each an LM entry.
	/// </summary>
	public partial class UserControl_input_bitfield : UserControl_input_base
	{
		public UserControl_input_bitfield()
		{
			InitializeComponent();
			theNumber.DataContext = this;
		}

		ComboBox[] Combos => new ComboBox[] { theCombo_00, theCombo_01, theCombo_02, theCombo_03, theCombo_04, theCombo_05, theCombo_06, theCombo_07,
		                                      theCombo_08, theCombo_09, theCombo_10, theCombo_11, theCombo_12, theCombo_13, theCombo_14, theCombo_15 };

		/// <summary>
		/// The sixteen slots in order: "_" followed by the five-character code of the slot's LM
		/// entry, or "_" alone for a slot with no entry chosen.
		/// </summary>
		public override string Value_string
		{
			get
			{
				string x = "";
				foreach (ComboBox box in Combos)
				{
					x += "_" + ((box.SelectedItem == null) ? "" : box.SelectedItem.ToString().Substring(0, 5));
				}
				return x;
			}
			set
			{
				// A rejected value leaves all sixteen slots as they were.
				if (dataElement.is_valid(dataElement.Bitmask, value))
				{
					string[] codes = value.Split('_');
					for (int i = 0; i < 16; i++)
					{
						// The first entry starting with the code is chosen; an empty code clears the slot.
						string code = codes[i + 1];
						Combos[i].SelectedItem = (code == "") ? null : Combos[i].Items.Cast<object>().FirstOrDefault(item => item.ToString().StartsWith(code));
					}
					InvokePropertyChanged("Value_string");
				}
			}
		}
	}
}
