/*
 * Shows one button per data element kind and lets the user pick one. The pick is kept in Selected
 * and reported to a host through the Clicked delegate. Each kind has three members: a click
 * handler, a visibility property and a selected flag. The XAML binds to the last two through the
 * DataContext that the constructor points at the control itself. Selectors is one string, and each
 * visibility getter shows its button when the kind's string occurs in it. Setting Selected or
 * Selectors raises change notices by property name, so the bindings read the flags and
 * visibilities again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_Typeselect.xaml
    /// </summary>
    public partial class UserControl_Typeselect : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for Selected. It is null only until the constructor assigns the first
        /// kind.
        /// </summary>
        private string m_selected;
        /// <summary>
        /// Registered without metadata, so its default value is null. The Selectors getter turns
        /// that null into dataElement.allDataElementTypes.
        /// </summary>
        public static readonly DependencyProperty Selectors_Property = DependencyProperty.Register("Selectors", typeof(string), typeof(UserControl_Typeselect));

        /// <summary>
        /// Holds a delegate as a plain dependency value rather than being a routed event. A host
        /// assigns one handler to it, and that handler replaces any earlier one.
        /// </summary>
        public static readonly DependencyProperty Clicked_Property = DependencyProperty.Register("Clicked", typeof(RoutedEventHandler), typeof(UserControl_Typeselect));

        /// <summary>
        /// Each button in the XAML is wired by method name to the handler named after its kind.
        /// </summary>
        public UserControl_Typeselect()
        {
            InitializeComponent();
            // Makes the control its own binding source, so the XAML's paths name this class's
            // properties. A binding that a host places on this control's own properties without an
            // explicit source also resolves against the control.
            this.DataContext = this;
            // The initial selection is the integer kind, so one *_selected flag is true before
            // any click. This runs even if Selectors does not allow that kind.
            Selected = dataElement.IntegerType;
        }
        #region basic dataelement types Visibility
        private void intbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.IntegerType;
            // The chosen kind's string goes in as the sender and the event args are always null.
            // With no host handler assigned, the click only sets Selected.
            Clicked?.Invoke(dataElement.IntegerType, null);
        }
        public Visibility Int_visibility
        {
            get
            {
                // Collapsed rather than Hidden, so a button that is filtered out takes no layout
                // space. The test is a substring search on the whole Selectors string, so the
                // kind's string counts wherever it occurs in it.
                if (!Selectors.Contains(dataElement.IntegerType))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Compares strings by value, so the flag follows Selected whether a click or other code
        /// set it.
        /// </summary>
        public bool Int_selected {
            get
            {
                return Selected == dataElement.IntegerType;
            }
        }

        /// <summary>
        /// Selected is assigned before Clicked runs, so a host handler that reads Selected already
        /// sees this kind.
        /// </summary>
        private void indexbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.Primary_IDField;
            Clicked?.Invoke(dataElement.Primary_IDField, null);
        }
        public Visibility Index_visibility
        {
            get
            {
                // Each visibility getter reads Selectors again on every call and caches nothing,
                // so it reflects the value at the moment the binding asks.
                if (!Selectors.Contains(dataElement.Primary_IDField))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Index_selected
        {
            get
            {
                return Selected == dataElement.Primary_IDField;
            }
        }
        /// <summary>
        /// The sender and args that WPF passes are ignored here, as in every handler; only the
        /// kind's string identifies the click.
        /// </summary>
        private void indexwriteablebutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.Foreign_IDField;
            Clicked?.Invoke(dataElement.Foreign_IDField, null);
        }
        public Visibility IndexWriteable_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.Foreign_IDField))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool IndexWriteable_selected
        {
            get
            {
                return Selected == dataElement.Foreign_IDField;
            }
        }
        

        /// <summary>
        /// Clicking the kind that is already selected still assigns Selected and invokes Clicked
        /// again, because neither step compares with the old value.
        /// </summary>
        private void floatbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.RealType;
            Clicked?.Invoke(dataElement.RealType, null);
        }
        public Visibility Float_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.RealType))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Float_selected
        {
            get
            {
                return Selected == dataElement.RealType;
            }
        }

        /// <summary>
        /// The sender the host receives is the kind's string, not this control. A host using
        /// several of these controls can tell them apart only by giving each one its own delegate.
        /// </summary>
        private void AMbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.AnalogMeasurement;
            Clicked?.Invoke(dataElement.AnalogMeasurement, null);
        }
        public Visibility AM_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.AnalogMeasurement))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool AM_selected {
            get
            {
                return Selected == dataElement.AnalogMeasurement;
            }
        }

        private void LMbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.LogicalMeasurement; 
            Clicked?.Invoke(dataElement.LogicalMeasurement, null);
        }

        /// <summary>
        /// Same test as the other visibility getters. If Selectors is exactly
        /// dataElement.IntegerType, Int_visibility returns Visible, while this getter returns
        /// Collapsed unless the logical kind's string occurs inside that text.
        /// </summary>
        public Visibility LM_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.LogicalMeasurement))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool LM_selected {
            get
            {
                return Selected == dataElement.LogicalMeasurement;
            }
        }
        /// <summary>
        /// Same pattern as the handlers above: set Selected, then report the kind's string with
        /// null event args.
        /// </summary>
        private void bitfieldbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.Bitmask;
            Clicked?.Invoke(dataElement.Bitmask, null);
        }
        public Visibility Bitfield_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.Bitmask))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Bitfield_selected {
            get
            {
                return Selected == dataElement.Bitmask;
            }
        }
        
        private void boolbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.YesNoDataType;
            Clicked?.Invoke(dataElement.YesNoDataType, null);
        }
        public Visibility Bool_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.YesNoDataType))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Bool_selected {
            get
            {
                return Selected == dataElement.YesNoDataType;
            }
        }
        #endregion basic dataelement types Visibility
        #region other dataelement types Visibility
        /// <summary>
        /// Disabled is picked like any other kind; nothing in this control disables itself when it
        /// is chosen.
        /// </summary>
        private void disabledbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.Disabled;
            Clicked?.Invoke(dataElement.Disabled, null);
        }
        public Visibility Disabled_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.Disabled))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Disabled_selected {
            get
            {
                return Selected == dataElement.Disabled;
            }
        }

        /// <summary>
        /// Handlers, visibility getters and flags in this region follow the same three-member
        /// pattern as the basic kinds above.
        /// </summary>
        private void groupLengthbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.GroupLength;
            Clicked?.Invoke(dataElement.GroupLength, null);
        }
        public Visibility Grouplength_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.GroupLength))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Grouplength_selected {
            get
            {
                return Selected == dataElement.GroupLength;
            }
        }
       
        private void datatypebutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.DataType;
            Clicked?.Invoke(dataElement.DataType, null);
        }

        public Visibility Datatype_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.DataType))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Datatype_selected {
            get
            {
                return Selected == dataElement.DataType;
            }
        }
        /// <summary>
        /// A host handler that throws stops the click here, but Selected has already been updated
        /// by then.
        /// </summary>
        private void endianessbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.Endianness;
            Clicked?.Invoke(dataElement.Endianness, null);
        }
        public Visibility Endianness_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.Endianness))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Endianness_selected {
            get
            {
                return Selected == dataElement.Endianness;
            }
        }
        
        private void factoroffsetbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.FactorOffset;
            Clicked?.Invoke(dataElement.FactorOffset, null);
        }
        public Visibility FactorOffset_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.FactorOffset))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool FactorOffset_selected {
            get
            {
                return Selected == dataElement.FactorOffset;
            }
        }

        /// <summary>
        /// The kind string passed to Clicked is the same one stored in Selected, so a host can
        /// compare either one with the dataElement constants.
        /// </summary>
        private void stringbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.StringType;
            Clicked?.Invoke(dataElement.StringType, null);
        }
        public Visibility String_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.StringType))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool String_selected {
            get
            {
                return Selected == dataElement.StringType;
            }
        }

        private void IPaddressbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.IPAddress;
            Clicked?.Invoke(dataElement.IPAddress, null);
        }
        public Visibility IPaddress_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.IPAddress))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool IPaddress_selected {
            get
            {
                return Selected == dataElement.IPAddress;
            }
        }

        /// <summary>
        /// Read and write function codes are separate kinds, each with its own button, flag and
        /// visibility.
        /// </summary>
        private void functioncodereadbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.FunctionCodeRead;
            Clicked?.Invoke(dataElement.FunctionCodeRead, null);
        }
        public Visibility FunctionCodeRead_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.FunctionCodeRead))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool FunctionCodeRead_selected {
            get
            {
                return Selected == dataElement.FunctionCodeRead;
            }
        }
       
        private void functioncodewritebutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.FunctionCodeWrite;
            Clicked?.Invoke(dataElement.FunctionCodeWrite, null);
        }
        public Visibility FunctionCodeWrite_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.FunctionCodeWrite))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool FunctionCodeWrite_selected {
            get
            {
                return Selected == dataElement.FunctionCodeWrite;
            }
        }

        /// <summary>
        /// Selecting this kind still goes through Selected's setter, which raises all forty
        /// notices.
        /// </summary>
        private void errorvaluebutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.ErrorValue;
            Clicked?.Invoke(dataElement.ErrorValue, null);
        }
        public Visibility Errorvalue_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.ErrorValue))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Errorvalue_selected {
            get
            {
                return Selected == dataElement.ErrorValue;
            }
        }

        private void hilobytesreadbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.HiLoBytesRead;
            Clicked?.Invoke(dataElement.HiLoBytesRead, null);
        }
        public Visibility Hilobytesread_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.HiLoBytesRead))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Hilobytesread_selected {
            get
            {
                return Selected == dataElement.HiLoBytesRead;
            }
        }

        /// <summary>
        /// A new kind needs a handler, a visibility getter and a flag. Its flag and visibility
        /// names must also be added to Selected's setter, and its visibility name to Selectors'
        /// setter, or its button will not refresh.
        /// </summary>
        private void enumreadbutton_Click(object sender, RoutedEventArgs e)
        {
            Selected = dataElement.EnumRead;
            Clicked?.Invoke(dataElement.EnumRead, null);
        }
        public Visibility Enumread_visibility
        {
            get
            {
                if (!Selectors.Contains(dataElement.EnumRead))
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }
        public bool Enumread_selected {
            get
            {
                return Selected == dataElement.EnumRead;
            }
        }
        #endregion other dataelement types Visibility

        #region INotifyPropertyChanged Member

        /// <summary>
        /// Notices name members with plain strings. A misspelled name matches no binding, so the
        /// bound button keeps showing its old state.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing while nothing has subscribed, for example before the XAML bindings attach.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Accepts any string without checking it against Selectors or the known kinds. A value
        /// that matches no kind leaves every flag false.
        /// </summary>
        public string Selected
        {
            get
            {
                return m_selected;
            }
            set
            {
                // There is no equality check, so assigning the current value still raises all
                // forty notices. The twenty flag names come first, then the twenty visibility
                // names, so bound buttons read Selectors again on every selection as well.
                m_selected = value;
                NotifyPropertyChanged("Int_selected");
                NotifyPropertyChanged("Index_selected");
                NotifyPropertyChanged("IndexWriteable_selected");
                NotifyPropertyChanged("Float_selected");
                NotifyPropertyChanged("AM_selected");
                NotifyPropertyChanged("LM_selected");
                NotifyPropertyChanged("Bitfield_selected");
                NotifyPropertyChanged("Bool_selected");
                NotifyPropertyChanged("Disabled_selected");
                NotifyPropertyChanged("Grouplength_selected");
                NotifyPropertyChanged("Datatype_selected");
                NotifyPropertyChanged("Endianness_selected");
                NotifyPropertyChanged("FactorOffset_selected");
                NotifyPropertyChanged("String_selected");
                NotifyPropertyChanged("IPaddress_selected");
                NotifyPropertyChanged("FunctionCodeRead_selected");
                NotifyPropertyChanged("FunctionCodeWrite_selected");
                NotifyPropertyChanged("Errorvalue_selected");
                NotifyPropertyChanged("Hilobytesread_selected");
                NotifyPropertyChanged("Enumread_selected");
                // Visibility getters read only Selectors. Including them here makes each selection
                // also refresh which buttons are shown.
                NotifyPropertyChanged("Int_visibility");
                NotifyPropertyChanged("Index_visibility");
                NotifyPropertyChanged("IndexWriteable_visibility");
                NotifyPropertyChanged("Float_visibility");
                NotifyPropertyChanged("AM_visibility");
                NotifyPropertyChanged("LM_visibility");
                NotifyPropertyChanged("Bitfield_visibility");
                NotifyPropertyChanged("Bool_visibility");
                NotifyPropertyChanged("Disabled_visibility");
                NotifyPropertyChanged("Grouplength_visibility");
                NotifyPropertyChanged("Datatype_visibility");
                NotifyPropertyChanged("Endianness_visibility");
                NotifyPropertyChanged("FactorOffset_visibility");
                NotifyPropertyChanged("String_visibility");
                NotifyPropertyChanged("IPaddress_visibility");
                NotifyPropertyChanged("FunctionCodeRead_visibility");
                NotifyPropertyChanged("FunctionCodeWrite_visibility");
                NotifyPropertyChanged("Errorvalue_visibility");
                NotifyPropertyChanged("Hilobytesread_visibility");
                NotifyPropertyChanged("Enumread_visibility");
            }
        }

        /// <summary>
        /// Read on every click. Null means no host handler is assigned, which the null-conditional
        /// call in each handler allows.
        /// </summary>
        public RoutedEventHandler Clicked
        {
            get
            {
                return (RoutedEventHandler)GetValue(Clicked_Property);
            }
            set
            {
                SetValue(Clicked_Property, value);
            }
        }

        /// <summary>
        /// One string in which the kinds to show are found by substring search, not a parsed list.
        /// </summary>
        public string Selectors
        {
            get
            {
                object obj = GetValue(Selectors_Property);
                // An unset value and an explicit null both fall back to
                // dataElement.allDataElementTypes, so a control with no Selectors shows whichever
                // kinds that string contains.
                if (obj == null)
                {
                    return dataElement.allDataElementTypes;
                }
                else
                {
                    // A plain cast. The property is registered as string, so the dependency system
                    // stores only strings or null under it.
                    return (string)obj;
                }
            }
            set
            {
                // These twenty visibility notices come only from this setter. A value that reaches
                // the dependency property without passing through this setter does not raise them
                // here. The selection flags are not notified, because they depend only on
                // Selected.
                SetValue(Selectors_Property, value);
                NotifyPropertyChanged("Int_visibility");
                NotifyPropertyChanged("Index_visibility");
                NotifyPropertyChanged("IndexWriteable_visibility");
                NotifyPropertyChanged("Float_visibility");
                NotifyPropertyChanged("AM_visibility");
                NotifyPropertyChanged("LM_visibility");
                NotifyPropertyChanged("Bitfield_visibility");
                NotifyPropertyChanged("Bool_visibility");
                NotifyPropertyChanged("Disabled_visibility");
                NotifyPropertyChanged("Grouplength_visibility");
                NotifyPropertyChanged("Datatype_visibility");
                NotifyPropertyChanged("Endianness_visibility");
                NotifyPropertyChanged("FactorOffset_visibility");
                NotifyPropertyChanged("String_visibility");
                NotifyPropertyChanged("IPaddress_visibility");
                NotifyPropertyChanged("FunctionCodeRead_visibility");
                NotifyPropertyChanged("FunctionCodeWrite_visibility");
                NotifyPropertyChanged("Errorvalue_visibility");
                NotifyPropertyChanged("Hilobytesread_visibility");
                NotifyPropertyChanged("Enumread_visibility");
            }
        }
    }
}
