/*
 * Backs an information window through data binding. The window is its own DataContext, and each
 * settable property raises PropertyChanged so bound controls refresh. Licensingstatus is computed
 * text: "Free" when IsLicensed is false, otherwise "Licensed".
 */
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for Window_Info.xaml
    /// </summary>
    public partial class Window_Info : Window, INotifyPropertyChanged
    {
        public Window_Info()
        {
            InitializeComponent();
            // Setting the window as its own DataContext lets bindings in the window resolve to
            // these properties.
            this.DataContext = this;
        }


        String theVersion;
        public String Version
        {
            get { return theVersion; }
            set
            {
                theVersion = value;
                // The change is raised even when the new value equals the old one.
                Notify("Version");
            }
        }

        String theHandoff;
        public String Handoff
        {
            get { return theHandoff; }
            set
            {
                theHandoff = value;
                Notify("Handoff");
            }
        }

        /// <summary>
        /// Derived from IsLicensed with no backing field of its own; IsLicensed raises its change.
        /// </summary>
        public String Licensingstatus
        {
            get
            {
                if (IsLicensed == false)
                    return "Free";
                else
                    return "Licensed";
            }
        }

        Boolean isLicensed;
        public Boolean IsLicensed
        {
            get { return isLicensed; }
            set
            {
                isLicensed = value;
                Notify("IsLicensed");
                // Licensingstatus depends on this value, so its change is raised here too. Without
                // this, bound text would keep showing the old status.
                Notify("Licensingstatus");
            }
        }

        Boolean licensingAvailable;
        public Boolean LicensingAvailable
        {
            get { return licensingAvailable; }
            set
            {
                licensingAvailable = value;
                Notify("LicensingAvailable");
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        // This internal helper function is used to raise the event
        void Notify(string propertyName)
        {
            // The null check skips raising the event when no listener is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
