/*
 * Holds an index, picked or typed in a combo box, as the full text of an entry, and turns it into
 * a dotted indexable value. Entry, bound through theNumber, stores that text. The Value_string
 * getter keeps the part before the first space and checks it. The setter picks the first combo
 * item whose text begins with the index and a space.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper {
    /// <summary>
    /// Interaction logic for UserControl_input_indexWriteable.xaml
    /// </summary>
    public partial class UserControl_input_indexWriteable : UserControl_input_base {

         
        public UserControl_input_indexWriteable() {
           
            InitializeComponent();
            theNumber.DataContext = this;
        }

        private string internal_index = null;

        public string Entry {
           
            get {
              // A null entry reads as an empty string, so readers of Entry never get null.
              if (internal_index == null) return "";
              return internal_index;
            }

            set {
                // Setting an equal value raises no change.
                if (internal_index != value) {
                    internal_index = value;
                    InvokePropertyChanged("Entry");
                }
            }

        }

        public override string Value_string {

            get {
                string ind = ".";

                if (Entry != null) {
                    // Only the text before the first space is kept, so 12 : text gives .12. An
                    // entry with no space leaves the lone dot to be checked.
                    int dex = Entry.IndexOf(' ');
                    if (dex >= 0) {
                        ind = ind + Entry.Remove(dex);
                    }
                }

                if (dataElement.is_valid(dataElement.tp_indexable, ind)) {
                    return ind;
                }
                else {
                    // An invalid value leaves Entry as it was.
                    return "Invalid";
                }
            }

            set {
               
                if (dataElement.is_valid(dataElement.tp_indexable, value)) {
                  
                  // Strips the leading "." to match a combo item of the form index followed by a
                  // space, as ParseManagers.Indices_M_W_withText gives ("index : text").
                  string ind = value.Substring(1);
                  // When the value is invalid or no item matches, Entry keeps its earlier text.
                  foreach (Object item in theCombo.Items) {
                      if (item.ToString().StartsWith(ind+" ")) {
                          Entry = item.ToString();
                          break;
                      }
                  }
                }
            
           }

        }

    }
}
