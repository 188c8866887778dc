/*
 * Offers a write function code that the user picks by clicking through a cycle held in _state.
 * Each choice goes through Value_string, which stores it only if dataElement.is_valid accepts it
 * for "functioncodewrite" and otherwise falls back to "06", as the getter also does.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_functioncodewrite.xaml
    /// </summary>
    public partial class UserControl_input_functioncodewrite : UserControl_input_base
    {

        private string _lastValue;
        private int _state = 0;

        public override string Value_string
        {
             set
             {
                 
                 _lastValue = dataElement.is_valid("functioncodewrite", value) ? value : "06";

                 theNumber.Content = value;

             }
            get
            {
                if (dataElement.is_valid("functioncodewrite", _lastValue) == false)
                    return "06";
                return _lastValue;
            }
        }


        public UserControl_input_functioncodewrite()
        {
            InitializeComponent();

            theNumber.DataContext = this;
        }

        private void theNumber_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // When ParseManagers.support_FC_6 is true, clicks cycle through states 0, 1 and 2,
            // giving "06", "10" and "0F". When it is false, state 2 folds back to 0, so only "06"
            // and "10" alternate.
            _state = (_state + 1) % 3;
            if(ParseManagers.support_FC_6 == false)
            {
                if (_state == 2)
                {
                    _state = 0;
                }
            }

            switch (_state)
            {
                case 0:
                    Value_string = "06";
                    break;
                case 1:
                    Value_string = "10";
                    break;
                case 2:
                    Value_string = "0F";
                    break;
                default:
                    Value_string = "06";
                    break;
            }
        }
    }
}
