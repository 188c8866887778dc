/*
 * Holds a scaling factor and an offset as text, each with its own sign, and converts them to and
 * from one encoded string of the form "F<factor>O<sign><offset>". The Value_string setter splits
 * that string into four bound properties, and the getter joins them again. Invalid factor or
 * offset text is swapped for "(none)" or "0" each time it is read, not when it is stored. Click
 * handlers flip either sign between "+" and "-".
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_factoroffset.xaml
    /// </summary>
    public partial class UserControl_input_factoroffset : UserControl_input_base
    {

        public UserControl_input_factoroffset()
        {
            // Fields get defaults before any Value_string is assigned, so the getters and bindings
            // never start from null text.
            sf_factor = "(none)"; sf_offset = "0"; sf_factor_sign = "+"; sf_offset_sign = "+";
            InitializeComponent();
            theNumber.DataContext = this;
        }

        private string sf_factor;
        private string sf_offset;

        public override string Value_string
        {
            set
            {
                // The pattern covers the whole string, so replacing with "$n" leaves just that
                // group. For example, "F-2O+5" gives factor sign "-", factor "2", offset sign "+"
                // and offset "5".
                Regex regex = new Regex(@"^F(-?)(.*)O([+-]?)(.*)$");

                if (regex.IsMatch(value))
                {
                    // Any captured sign other than "-", including an empty one, is stored as "+".
                    Factor_sign = (regex.Replace(value, @"$1")=="-")?"-":"+";
                    Factor = regex.Replace(value, @"$2");
                    Offset_sign = (regex.Replace(value, @"$3") == "-")?"-":"+";
                    Offset = regex.Replace(value, @"$4");
                }
                else
                {
                    // Input that does not match, such as text without the leading "F", resets all
                    // four parts to their defaults.
                    Factor = "(none)";
                    Factor_sign = "+";
                    Offset = "0";
                    Offset_sign = "+";
                }
            }
            get
            {
                // The output starts with "F". A "+" factor sign is left out, but the offset sign
                // is always written after "O": factor 2 with offset -5 gives "F2O-5".
                string s = "F";
                if (Factor_sign == "-") s += Factor_sign;
                s += Factor;
                s += $"O{Offset_sign}";
                s += Offset;
                return s;
            }
        }

        public string Factor
        {
            // The change notification refreshes the bound box. The getter returns "(none)"
            // whenever the stored text fails validation.
            set { sf_factor = value; InvokePropertyChanged("Factor"); }
            // Factor text is checked against dataElement.RealType.
            get { return dataElement.is_valid(dataElement.RealType, sf_factor) ? sf_factor : "(none)"; }
        }

        public string Offset
        {
            set { sf_offset = value; InvokePropertyChanged("Offset"); }
            // Invalid offset text reads back as "0", so the encoded string still has an offset.
            get { return dataElement.is_valid(dataElement.RealType, sf_offset) ? sf_offset: "0"; }
        }

        private string sf_factor_sign;
        public string Factor_sign
        {
            set { sf_factor_sign = value; InvokePropertyChanged("Factor_sign"); }
            get { return sf_factor_sign; }
        }



        private void OnClick_signF(object sender, MouseButtonEventArgs e)
        {
            // Any value other than "+" becomes "+" here.
            Factor_sign = (Factor_sign == "+")?"-":"+";
        }

        private string sf_offset_sign;
        public string Offset_sign
        {
            set { sf_offset_sign = value; InvokePropertyChanged("Offset_sign"); }
            get { return sf_offset_sign; }
        }

        private void OnClick_signO(object sender, MouseButtonEventArgs e)
        {
            Offset_sign = (Offset_sign == "+") ? "-" : "+";
        }

    }
}
