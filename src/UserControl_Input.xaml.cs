/*
 * Shows one editor at a time out of twenty, chosen by a one-letter type code. `Selected` holds the
 * code, and each `*_visibility` getter compares it with its own letter. The setter raises change
 * notifications for all twenty getters so the bound panels recompute. `Set` writes a
 * `dataElement`'s value into the matching `input_` control, then switches `Selected` and the
 * selector label. `Get` pairs the visible control's string with the code, and `Set_IsOK` passes a
 * flag to that control. The embedded selector reports clicks through a delegate that replaces
 * `Selected`, and `Loaded` copies the code list and the current code into it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_Input.xaml
    /// </summary>
    public partial class UserControl_Input : UserControl, INotifyPropertyChanged
    {
        public UserControl_Input()
        {
            InitializeComponent();
            // `SelectorClicked` casts `sender` to string, so the selector must hand back the
            // chosen code itself as the sender.
            theSelector.Clicked = SelectorClicked;
            // The XAML bindings to the visibility properties resolve against this instance.
            // Together with `PropertyChanged` below, this is how a panel appears or collapses when
            // `Selected` changes.
            this.DataContext = this;
        }

        // --- Starting here --- SHAMELESS COPY & PASTE
        public System.Windows.Visibility Int_visibility
        {
            // For example, with `Selected` equal to "I" this returns Visible and every other
            // getter returns Collapsed. The comparison is case-sensitive, so "I" and "i" select
            // different panels. While `Selected` is still null, before any `Set` or click, every
            // panel is collapsed.
            get { return (Selected == "I") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Index_visibility
        {
            get { return (Selected == "i") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility IndexWriteable_visibility
        {
            get { return (Selected == "W") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Float_visibility
        {
            get { return (Selected == "F") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility AM_visibility
        {
            get { return (Selected == "A") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility LM_visibility
        {
            get { return (Selected == "L") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Bitfield_visibility
        {
            get { return (Selected == "B") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Bool_visibility
        {
            get { return (Selected == "b") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Disabled_visibility
        {
            get { return (Selected == "D") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Grouplength_visibility
        {
            get { return (Selected == "G") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Datatype_visibility
        {
            get { return (Selected == "T") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Endianness_visibility
        {
            get { return (Selected == "E") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Factoroffset_visibility
        {
            get { return (Selected == "f") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility String_visibility
        {
            get { return (Selected == "S") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility IPaddress_visibility
        {
            get { return (Selected == "P") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Functioncoderead_visibility
        {
            get { return (Selected == "C") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Functioncodewrite_visibility
        {
            get { return (Selected == "c") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Errorvalue_visibility
        {
            get { return (Selected == "e") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Hilobytesread_visibility
        {
            get { return (Selected == "H") ? Visibility.Visible : Visibility.Collapsed; }
        }
        public System.Windows.Visibility Enumread_visibility
        {
            get { return (Selected == "N") ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Starts as null, so no editor is visible until `Set` or a selector click assigns a code.
        /// </summary>
        private string _Selected;
        public string Selected
        {
            set
            {
                // No check is made for an unchanged value, so assigning the same code raises all
                // twenty notifications again. No notification is raised for "Selected" itself,
                // only for the visibility getters.
                _Selected = value;
                // A new type code needs its own getter above and its own line in this list;
                // otherwise its panel never updates when the code changes.
                this.OnPropertyChanged("Int_visibility");
                this.OnPropertyChanged("Index_visibility");
                this.OnPropertyChanged("IndexWriteable_visibility");
                this.OnPropertyChanged("Float_visibility");
                this.OnPropertyChanged("AM_visibility");
                this.OnPropertyChanged("LM_visibility");
                this.OnPropertyChanged("Bitfield_visibility");
                this.OnPropertyChanged("Bool_visibility");
                this.OnPropertyChanged("Disabled_visibility");
                this.OnPropertyChanged("Grouplength_visibility");
                this.OnPropertyChanged("Datatype_visibility");
                this.OnPropertyChanged("Endianness_visibility");
                this.OnPropertyChanged("Factoroffset_visibility");
                this.OnPropertyChanged("String_visibility");
                this.OnPropertyChanged("IPaddress_visibility");
                this.OnPropertyChanged("Functioncoderead_visibility");
                this.OnPropertyChanged("Functioncodewrite_visibility");
                this.OnPropertyChanged("Errorvalue_visibility");
                this.OnPropertyChanged("Hilobytesread_visibility");
                this.OnPropertyChanged("Enumread_visibility");
            }
            get { return _Selected; }

        }

        // --- From Here --- More shameless copy & paste
        #region System Properties
        public string Selectors
        {
            get
            {
                // The property is registered without metadata, so until something sets it
                // `GetValue` yields null.
                var val = GetValue(Selectors_Property);
                // A null value falls back to `dataElement.allDataElementTypes`, so callers always
                // receive a list of codes.
                return (val != null) ? (string)val : dataElement.allDataElementTypes;
            }
            set
            {
                // Bindings and XAML attributes write the dependency property directly and skip
                // this setter. In that case `theSelector` is not updated here, which is why
                // `UserControl_Loaded` copies the value across again.
                SetValue(Selectors_Property, value); // sets this['XYZ'].value = "XYZ"
                theSelector.Selectors = value;       // propagate the new value to the selector
                this.OnPropertyChanged("Selectors"); // notify anyone who's listening on me that I've changed.
            }
        }

        /// <summary>
        /// The property has no default value and no change callback. Only the CLR setter above
        /// pushes a new value on to the selector.
        /// </summary>
        public static readonly System.Windows.DependencyProperty Selectors_Property =
               System.Windows.DependencyProperty.Register("Selectors",
                                                          typeof(string),
                                                          typeof(UserControl_Input));
        #endregion System Properties

        // --- From Here --- More shameless copy & paste
        public void Set(dataElement value)
        {
            // An unknown or null code matches no case, so no editor is written. `Selected` still
            // takes that code below, which collapses every panel.
            switch (value.type_shortcut) // it would be nice to have a type instead...
            {
                case "I": input_I.Value_string = value.value; break;
                case "i": input_i.Value_string = value.value; break;
                case "W": input_W.Value_string = value.value; break;
                case "F": input_F.Value_string = value.value; break;
                case "A": input_A.Value_string = value.value; break;
                case "L": input_L.Value_string = value.value; break;
                case "B": input_B.Value_string = value.value; break;
                case "b": input_b.Value_string = value.value; break;
                case "D": input_D.Value_string = value.value; break;
                case "G": input_G.Value_string = value.value; break;
                case "T": input_T.Value_string = value.value; break;
                case "E": input_E.Value_string = value.value; break;
                case "f": input_f.Value_string = value.value; break;
                case "S": input_S.Value_string = value.value; break;
                case "P": input_P.Value_string = value.value; break;
                case "C": input_C.Value_string = value.value; break;
                case "c": input_c.Value_string = value.value; break;
                case "e": input_e.Value_string = value.value; break;
                case "H": input_H.Value_string = value.value; break;
                case "N": input_N.Value_string = value.value; break;
            }
            // The value is written into the editor first and the panel is revealed afterwards.
            // Changing `Selected` then notifies all visibility bindings.
            this.Selected = value.type_shortcut;    // e.g. "I" for integer...
            // Setting `Selected` alone does not reach `theSelector`, so the label must be updated
            // explicitly here.
            theSelector.Selected = this.Selected;   // sets up the label...
        }

        // --- From Here --- More shameless copy & paste
        public dataElement Get()
        {
            // Only the visible editor is read; values typed into other editors before switching
            // codes are discarded. For example, with `Selected` equal to "F" this returns `new
            // dataElement(input_F.Value_string, "F")`.
            switch (this.Selected) // it would be nice to have a type instead...
            {
                case "I": return new dataElement(input_I.Value_string, this.Selected);
                case "i": return new dataElement(input_i.Value_string, this.Selected);
                case "W": return new dataElement(input_W.Value_string, this.Selected);
                case "F": return new dataElement(input_F.Value_string, this.Selected);
                case "A": return new dataElement(input_A.Value_string, this.Selected);
                case "L": return new dataElement(input_L.Value_string, this.Selected);
                case "B": return new dataElement(input_B.Value_string, this.Selected);
                case "b": return new dataElement(input_b.Value_string, this.Selected);
                case "D": return new dataElement(input_D.Value_string, this.Selected);
                case "G": return new dataElement(input_G.Value_string, this.Selected);
                case "T": return new dataElement(input_T.Value_string, this.Selected);
                case "E": return new dataElement(input_E.Value_string, this.Selected);
                case "f": return new dataElement(input_f.Value_string, this.Selected);
                case "S": return new dataElement(input_S.Value_string, this.Selected);
                case "P": return new dataElement(input_P.Value_string, this.Selected);
                case "C": return new dataElement(input_C.Value_string, this.Selected);
                case "c": return new dataElement(input_c.Value_string, this.Selected);
                case "e": return new dataElement(input_e.Value_string, this.Selected);
                case "H": return new dataElement(input_H.Value_string, this.Selected);
                case "N": return new dataElement(input_N.Value_string, this.Selected);
                // Reached while `Selected` is null or holds a code outside the twenty. Callers
                // must handle a null result.
                default:  return null;
            }
        }

        /// <summary>
        /// A dataElement can only be OK if the form's entire dataset is OK. This is called.
        /// when the dataset has been evaluated & found to be valid. Currently (!!) only used
        /// when performing field masks - not for the simple display/edit operations
        /// </summary>
        /// <param name="value"></param>
        public void Set_IsOK(Boolean value)
        {
            // Only the editor for the current code receives the flag. Hidden editors keep whatever
            // `IsOK` they had, and an unknown code changes nothing.
            switch (this.Selected) // it would be nice to have a type instead...
            {
                case "I": input_I.IsOK = value; break;
                case "i": input_i.IsOK = value; break;
                case "W": input_W.IsOK = value; break;
                case "F": input_F.IsOK = value; break;
                case "A": input_A.IsOK = value; break;
                case "L": input_L.IsOK = value; break;
                case "B": input_B.IsOK = value; break;
                case "b": input_b.IsOK = value; break;
                case "D": input_D.IsOK = value; break;
                case "G": input_G.IsOK = value; break;
                case "T": input_T.IsOK = value; break;
                case "E": input_E.IsOK = value; break;
                case "f": input_f.IsOK = value; break;
                case "S": input_S.IsOK = value; break;
                case "P": input_P.IsOK = value; break;
                case "C": input_C.IsOK = value; break;
                case "c": input_c.IsOK = value; break;
                case "e": input_e.IsOK = value; break;
                case "H": input_H.IsOK = value; break;
                case "N": input_N.IsOK = value; break;
            }
        }

        // --- From here --- Even more shameless copy & paste
        private void SelectorClicked(Object sender, System.Windows.RoutedEventArgs e)
        {
            // The code comes in as `sender`; anything other than a string throws
            // `InvalidCastException`. `theSelector.Selected` is not written here, unlike in `Set`.
            this.Selected = (string)sender;
        }

        // --- From here --- Hmm. I'm not so sure of this one. What happens if a parent parses this down??
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Copies values that may have reached this control only through the dependency
            // property or before the selector existed. The `Selectors` getter supplies the default
            // list when none was set.
            theSelector.Selectors = this.Selectors;
            // Sends the current code, which may still be null if `Set` was never called.
            theSelector.Selected = this.Selected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
