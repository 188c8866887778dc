/*
 * Picks a brush from a bound bool: true gives white and false gives red, the reverse colour order
 * of Converter_Red_White. A null source gives null, and ConvertBack returns null whatever it
 * receives.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Media;

namespace MasterMapper
{
    public class Converter_White_Red : IValueConverter
    {
        [SuppressMessage( "Microsoft.Style", "IDE0060:Remove unused parameter", Justification = "Reviewed."), SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays null for a null source, so the target gets no brush.
            SolidColorBrush solidColorBrush_color=null;
            if (value!=null)
            {
                // A non-null value that is not a bool makes this unboxing throw
                // InvalidCastException.
                solidColorBrush_color=(bool)value ? Brushes.White : Brushes.Red;
            }
            return solidColorBrush_color;
        }
        [SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Reviewed."), SuppressMessage( "Microsoft.Style", "IDE0060:Remove unused parameter", Justification = "Reviewed.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
