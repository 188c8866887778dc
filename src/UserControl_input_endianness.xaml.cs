using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_endianness.xaml
    /// </summary>
    public partial class UserControl_input_endianness : UserControl_input_base
    {


        public UserControl_input_endianness()
        {
            InitializeComponent();
            theNumber.DataContext = this;
        }

        private string theValue;
        private bool is_big_endian = false;

        public override string Value_string
        {
            // Invalid input falls back to "Little_Endian"; the flag is derived from the stored
            // text, so the next click toggles from the value shown.
            set { theValue = dataElement.is_valid("Endianness", value) ? value : "Little_Endian"; is_big_endian = theValue == "Big_Endian"; theNumber.Content = value; }
            get { return dataElement.is_valid("Endianness", theValue) ? theValue : "Little_Endian"; }
        }

        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            // Flipping the flag and then writing through Value_string keeps validation and the
            // label update in one place.
            is_big_endian = !is_big_endian;
            Value_string = is_big_endian ? "Big_Endian" : "Little_Endian";
        }
    }
}
