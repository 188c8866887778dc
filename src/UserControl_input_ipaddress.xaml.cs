/*
 * Edits a dotted four-number address held in four int properties, each raising its own change
 * notification. Value_string joins them with dots on read, and splits and parses on write.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_ipaddress.xaml
    /// </summary>
    public partial class UserControl_input_ipaddress : UserControl_input_base
    {
        public int _ip1;
        public int _ip2;
        public int _ip3;
        public int _ip4;

        public override string Value_string
        {
            get
            {
                return ip1.ToString() + "." + ip2.ToString() + "." + ip3.ToString() + "." + ip4.ToString();
            }
            set
            {
                // Empty pieces are dropped, so "1..2.3.4" still yields four parts. Input such as
                // "1.2.3" or "1.2.3.4.5" leaves the address unchanged.
                string[] splitted = value.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                if (splitted.Count() == 4)
                {
                    // All four parts are parsed before any is assigned, so a bad part such as
                    // "1.2.x.4" throws before assignment and the caught exception leaves every
                    // octet as it was. int.Parse accepts any int, so "300" is kept as 300.
                    try
                    {
                        int i1 = int.Parse(splitted[0]);
                        int i2 = int.Parse(splitted[1]);
                        int i3 = int.Parse(splitted[2]);
                        int i4 = int.Parse(splitted[3]);
                        ip1 = i1;
                        ip2 = i2;
                        ip3 = i3;
                        ip4 = i4;
                    }
                    catch (Exception)
                    {

                    }
                }
                // Raised even when nothing changed, so bindings on Value_string refresh after
                // every set.
                InvokePropertyChanged("Value_string");
            }
        }


        public int ip1
        {
            get
            {
                return _ip1;
            }
            set
            {
                _ip1 = value;
                InvokePropertyChanged("ip1");
            }
        }
        public int ip2
        {
            get
            {
                return _ip2;
            }
            set
            {
                _ip2 = value;
                InvokePropertyChanged("ip2");
            }
        }
        public int ip3
        {
            get
            {
                return _ip3;
            }
            set
            {
                _ip3 = value;
                InvokePropertyChanged("ip3");
            }
        }
        public int ip4
        {
            get
            {
                return _ip4;
            }
            set
            {
                _ip4 = value;
                InvokePropertyChanged("ip4");
            }
        }


        public UserControl_input_ipaddress()
        {
            InitializeComponent();

            theNumber.DataContext = this;
        }
    }
}
