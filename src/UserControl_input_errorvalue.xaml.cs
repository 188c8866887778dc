/*
 * Holds a digits-only replacement value. Value_string strips every non-digit character when set.
 * Every read goes through Replacement, which returns an empty string whenever dataElement.is_valid
 * rejects the stored text for "errorvalue".
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_errorvalue.xaml
    /// </summary>
    public partial class UserControl_input_errorvalue : UserControl_input_base
    {
        private string _replacement = "";


        public override string Value_string
        {
            get
            {
                if (Replacement == "")
                    return "";
                return Replacement;
            }
            set
            {
                if (value == "")
                {
                    Replacement = "";
                }
                else
                {
                    // Removes every run of non-digits, so "-12.5" becomes "125" and "abc" becomes
                    // an empty string.
                    Regex numOnly = new Regex("[^0-9]+");
                    Replacement = numOnly.Replace(value, "");
                }
            }
        }

        public string Replacement
        {
            get
            {
                // Invalid stored text stays in the field but is reported as empty.
                if (dataElement.is_valid("errorvalue", _replacement) == false)
                    return "";
                return _replacement;
            }
            set
            {
                _replacement = value;
                InvokePropertyChanged("Replacement");
            }
        }
        public UserControl_input_errorvalue()
        {
            _replacement = "";

            InitializeComponent();
            
            theNumber.DataContext = this;
        }
        /// <summary>
        /// Clears the value, and the Replacement setter raises the change notification.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            
            Replacement = "";
        }
    }
}
