using System;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaktionslogik für UserControl_input_LM.xaml
    /// </summary>
    public partial class UserControl_input_LM : UserControl_input_base
    {
        private string uEntry;

        // init
        public UserControl_input_LM() : base() // must be called first
        {
            InitializeComponent();

            // init panel with *this* as source
            theNumber.DataContext = this;

        }
        public string Entry
        {
            get 
            { 
                // Null reads as an empty string so the padding in Value_string always has a string
                // to work on.
                return uEntry == null ? "" : uEntry;
            }

            set 
            {
                // Raises the change only on a real change, avoiding a binding feedback loop with
                // SelectedItem.
                if (uEntry != value)
                {
                    uEntry = value;
                    InvokePropertyChanged("Entry");
                }
            }
        }

        //----------------------------------------------------------------------------------------------
        // string-value interface
        //----------------------------------------------------------------------------------------------
        public override string Value_string
        {
            get 
            {
                // Pads left with two zeros, as the AM input does, so the code stands at characters
                // 3 to 7: Entry "12345 text" yields "0012345".
                string value = ("00" + Entry + "00000").Substring(0, 7);
                // The fallback has six chars while valid results have seven.
                return dataElement.is_valid(dataElement.LogicalMeasurement, value) ? value : "000000";
            }
            set
            {
                if (dataElement.is_valid(dataElement.LogicalMeasurement, value))
                {
                    // Skips the two leading pad chars and matches on the next five against combo
                    // entries.
                    string seek = value.Substring(2, 5);

                    // First entry whose text starts with the five chars wins; with no match Entry
                    // keeps its old value.
                    foreach (object item in theCombo.Items)
                    {
                        if (item.ToString().StartsWith(seek))
                        {
                            Entry = item.ToString();
                            break;
                        }
                    }

                }
            }
        }

    }  // eof class
}
