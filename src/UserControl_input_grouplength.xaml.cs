/*
 * Edits a group length that is either plain or marked as an offset by a leading "+". It holds the
 * prefix and the numeric text as bound properties. The Value_string setter validates the input as
 * "group_length" and splits off the "+". The getter joins the two parts and validates again,
 * returning "0" if that fails. A click turns the "+" prefix on or off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_grouplength.xaml
    /// </summary>
    public partial class UserControl_input_grouplength : UserControl_input_base
    {
        public UserControl_input_grouplength()
        {
            
            glength_isOffset = "+";
            offset_active = true;
            InitializeComponent();
            theNumber.DataContext = this;
        }
        private string glength_isOffset;
        private string glength_numericpart;
        public override string Value_string
        {
            set
            {
                // For example, "+12" gives offset mode with numericpart "12", "12" gives plain
                // mode with "12", and invalid input becomes a plain "0".
                string v = (dataElement.is_valid("group_length", value)) ? value : "0";
                if (v.StartsWith("+"))
                {
                    offset_active = true;
                    isOffset = "+";
                    numericpart = v.Substring(1);
                }
                else
                {
                    offset_active = false;
                    isOffset = "";
                    numericpart = v;
                }
            }
            get {
                string l = isOffset + numericpart;
                // The prefix can change on a click without the number being checked, so the joined
                // text is validated again here.
                return dataElement.is_valid("group_length", l) ? l : "0";   
            }
        }

        public string isOffset
        {
            set
            {
                glength_isOffset = value;
                InvokePropertyChanged("isOffset");
            }
            get { return glength_isOffset; }
        }

        public string numericpart
        {
            set
            {
                glength_numericpart = value;
                InvokePropertyChanged("numericpart");
            }
            get { return glength_numericpart; }
        }

        private bool offset_active = false;
        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            // offset_active and isOffset must stay in step. Both Value_string and this handler set
            // them together.
            offset_active = !offset_active;
            isOffset = (offset_active) ? "+" : "";
        }
    }
}
