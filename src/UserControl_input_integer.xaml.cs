/*
 * Holds an integer typed as text behind the base Value_string interface, turning any text that
 * dataElement.is_valid rejects as IntegerType into "0".
 */
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaktionslogik für UserControl_input_integer.xaml
    /// </summary>
    public partial class UserControl_input_integer : UserControl_input_base
    {
        private string uString;

        // init
        public UserControl_input_integer() : base() // must be called first
        {
            // Starting at "0" means a new control already holds a valid value.
            uString = "0";

            InitializeComponent();
            // The number field's bindings resolve against this instance's properties.
            theNumber.DataContext = this;

        }
 

        //----------------------------------------------------------------------------------------------
        // string-value interface
        //----------------------------------------------------------------------------------------------
        public override string Value_string
        {
            get { return dataElement.is_valid(dataElement.IntegerType, uString) ? uString : "0"; }
            // Invalid input is stored as "0", and the change is still announced, so a bound field
            // that showed the rejected text is reset to "0".
            set { uString = dataElement.is_valid(dataElement.IntegerType, value) ? value : "0"; InvokePropertyChanged("Value_string"); }
        }





    }
}
