/*
 * Offers a read function code that toggles between "03" and "06" on mouse down. The setter keeps a
 * value only when dataElement.is_valid accepts it for "functioncoderead" and otherwise stores
 * "03"; the getter also falls back to "03".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_functioncoderead.xaml
    /// </summary>
    public partial class UserControl_input_functioncoderead : UserControl_input_base
    {

        private string _lastValue;
        private bool is06 = false;

        public override string Value_string
        {
             set
             {
                 
                 _lastValue = dataElement.is_valid("functioncoderead", value) ? value : "03";

                 theNumber.Content = value;

             }
            get
            {
                if (dataElement.is_valid("functioncoderead", _lastValue) == false)
                    return "03";
                return _lastValue;
            }
        }


        public UserControl_input_functioncoderead()
        {
            InitializeComponent();

            theNumber.DataContext = this;
        }

        private void theNumber_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // is06 starts false, so the first click yields "06" and the next one "03".
            is06 = !is06;
            Value_string = is06 ? "06" : "03";
        }
    }
}
