/*
 * Edits an indexable value as a bare index in a text box and offers database lookups around it.
 * The index property, bound to theIndex, backs Value_string, which adds or strips a leading dot
 * and checks the result against dataElement.tp_indexable. Typing an index fills Descript with the
 * database description. A change to Descript lists matching entries in indexTexts, and
 * double-clicking one writes its parts back to Descript and the index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper {

    /// <summary>
    /// Interaction logic for UserControl_input_index.xaml
    /// </summary>
    public partial class UserControl_input_index : UserControl_input_base {

        public UserControl_input_index() {

            InitializeComponent();
            // Binding the box to this control keeps the index property and the text box in step
            // through property changes.
            theIndex.DataContext = this;

        }

        private string internal_index = ".";

        public string index {

            get {
                return internal_index;
            }

            // Raises the change for index, which the box binds.
            set {
                internal_index = value;
                InvokePropertyChanged("index");
            }

        }

        public override string Value_string {

            get {
                // The stored index has no dot, so index 12 is checked as .12.
                string ind = "." + index;

                if (dataElement.is_valid(dataElement.tp_indexable, ind)) {
                    return ind;
                }
                else {
                    // Clearing index also empties the bound box through the property change, and
                    // the caller gets the text Invalid instead of a dotted index.
                    index = "";
                    return "Invalid";
                }
            }

            set {
                if (dataElement.is_valid(dataElement.tp_indexable, value)) {
                    // Drops the leading "." that the getter adds.
                    index = value.Substring(1);
                }
            }

        }

        /// <summary>
        /// Builds one list line from entries 1 to 3 of a database record; entry 0 is not used. With
        /// ind 12 and record {x, A, B, C} it gives 12: A: BC followed by a carriage return and line
        /// feed. An empty ind drops the leading index and colon.
        /// </summary>
        private string ind_text(string[] book, string ind) {
            if (ind == "") {
                return book[1] + ": " + book[2] + book[3] + (char)0xD + (char)0xA;
            }
            return ind + ": " + book[1] + ": " + book[2] + book[3] + (char)0xD + (char)0xA;
        }


        private void theIndex_TextChanged(object sender, TextChangedEventArgs e) {
            if (ParseManagers.theDatabase != null) {
                string[] found = ParseManagers.theDatabase.findDescript(theIndex.Text);
                // The description is written without an index, so Descript holds only the record
                // text.
                Descript.Text = ind_text(found,"");
            }
        }

        private void Descript_TextChanged(object sender, TextChangedEventArgs e) {

            // The list is emptied first, so a missing database or no matches leave it blank.
            indexTexts.Items.Clear();
            if (ParseManagers.theDatabase == null) return;

            System.Collections.Generic.List<IndexAndText> matches = ParseManagers.theDatabase.find_per_Descript_00_start(Descript.Text);
            if (matches.Count > 0) {
                foreach (IndexAndText found in matches) {
                    indexTexts.Items.Add(ind_text(found.text, found.index));
                }
            }
        }

        private void indexTexts_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (indexTexts.SelectedItem != null) { 
              // With empty parts removed, the split gives the index first and the first record
              // field second. The field keeps the space that followed its colon, and any later
              // fields are dropped.
              string[] text_bits = indexTexts.SelectedItem.ToString().Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // A line with no colon gives a single part and is ignored.
                if (text_bits.Count() > 1) {
                    Descript.Text = text_bits[1];
                    // Sets the index last so the box's TextChanged handler refreshes the
                    // description from the database.
                    index = text_bits[0];
                }
            }
        }
    }
}
