using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace MasterMapper
{
    /// <summary>
    /// Base of the UserControl_input_* controls: the value as text, and whether it is valid,
    /// shown as the control's background (white, or red when not OK).
    /// </summary>
    public class UserControl_input_base : UserControl, INotifyPropertyChanged
    {
        public UserControl_input_base()
        {
            SetBinding(BackgroundProperty, new Binding("IsOK") { Source = this, Converter = new Converter_White_Red() });
        }

        public virtual string Value_string { get; set; }

        bool isOK = true;
        public bool IsOK
        {
            get { return isOK; }
            set
            {
                isOK = value;
                InvokePropertyChanged("IsOK");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(string propertyName) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
    }
}
