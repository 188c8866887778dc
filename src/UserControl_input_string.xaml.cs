/*
 * Holds a text value that is accepted only when dataElement.is_valid approves it for "register".
 * The setter replaces rejected input with an empty string and notifies. The getter repeats the
 * check and returns an empty string for invalid stored text.
 */
using System.Windows;
using System.Windows.Controls;


namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_string.xaml
    /// </summary>
    public partial class UserControl_input_string : UserControl_input_base
    {
        string _replacement;

        public override string Value_string
        {
            get
            {
                if (dataElement.is_valid("register", _replacement) == false)
                    return "";
                return _replacement;
            }
            set
            {
                _replacement = dataElement.is_valid("register", value) ? value : "";
                InvokePropertyChanged("Value_string");                
            }
        }

        public UserControl_input_string()
        {
            _replacement = "";

            InitializeComponent();

            theNumber.DataContext = this;
        }
    }
}
