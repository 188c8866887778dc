/*
 * Shows a bound value as text and reads typed text back as an int. Convert returns
 * value.ToString(), or an empty string for null. ConvertBack parses the text and falls back to 0
 * whenever parsing fails, so a bad entry becomes 0 rather than raising an exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace MasterMapper
{
    public class Converter_integer : IValueConverter
    {
        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed."), SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.MessageBox.Show(System.String,System.String,System.Windows.MessageBoxButton,System.Windows.MessageBoxImage,System.Windows.MessageBoxResult,System.Windows.MessageBoxOptions)")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strSource="";
            if (value!=null)
            {
                // For numbers, ToString formats with the thread's current culture; the culture
                // argument is not used.
                strSource=value.ToString();
            }
            return strSource;
        }
        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed."), SuppressMessage( "Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.MessageBox.Show(System.String,System.String,System.Windows.MessageBoxButton,System.Windows.MessageBoxImage,System.Windows.MessageBoxResult,System.Windows.MessageBoxOptions)")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int number=0;
            if (value!=null)
            {
                try
                {
                    // The cast and the parse both sit inside the try, so a non-string value, text
                    // such as "4x", or an overflow like "3000000000" all give 0. " 42 " gives 42,
                    // since int.Parse allows surrounding spaces.
                    number=int.Parse((string)value);
                }
                catch
                {
                    
                }
            }
            return number;
        }
    }
}
