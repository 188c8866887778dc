/*
 * Edits a number as a sign toggle plus unsigned text, bound through the control as DataContext.
 * Value_string splits a signed string into these two parts and joins them back. The number text is
 * checked against dataElement.RealType on each read and falls back to "0".
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_float.xaml
    /// </summary>
    public partial class UserControl_input_float : UserControl_input_base
    {
        public UserControl_input_float()
        { 
            sf_inputfield = "0"; sf_inputfield_sign = "+";
            InitializeComponent();
            theNumber.DataContext = this;
        }

        public override string Value_string
        {
            set
            {
                // An optional leading sign goes to the sign slot and the rest to the number. For
                // example, "-7" gives sign "-" and number "7", "12" gives sign "+" and number "12".
                Regex regex = new Regex("^([-+]?)(.+)$");

                // The pattern needs at least one character, so an empty string takes the else
                // branch and resets to "0" with "+".
                if (regex.IsMatch(value))
                {
                    Inputfield_sign = (regex.Replace(value, @"$1") == "-") ? "-":"+";
                    Inputfield = regex.Replace(value, @"$2");
                }
                else
                {
                    Inputfield = "0";
                    Inputfield_sign = "+";
                }
            }
            get
            {
                string s = "";
                // A "+" sign is left out: sign "-" with "7" gives "-7", and sign "+" with "7"
                // gives "7".
                if (Inputfield_sign == "-" ) s += Inputfield_sign;
                s += Inputfield;
                return s;
            }
        }
        private string sf_inputfield;
        public string Inputfield
        {
            set { sf_inputfield = value; InvokePropertyChanged("Inputfield"); }
            // Invalid stored text reads back as "0", so Value_string then returns "0" or "-0".
            get { return dataElement.is_valid(dataElement.RealType, sf_inputfield) ? sf_inputfield : "0"; }
        }

        private string sf_inputfield_sign;
        public string Inputfield_sign
        {
            set { sf_inputfield_sign = value; InvokePropertyChanged("Inputfield_sign"); }
            get { return sf_inputfield_sign; }
        }

        private void OnClick_signF(object sender, MouseButtonEventArgs e)
        {
            // Each click flips the sign, and the binding refreshes through the change
            // notification.
            Inputfield_sign = (Inputfield_sign == "+") ? "-" : "+";
        }
    }
}
