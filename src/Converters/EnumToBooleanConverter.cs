/*
 * Maps an enum value to a boolean for bindings such as radio buttons. Convert returns true only
 * when the value is a defined member of EnumType and equals the member named by the string
 * parameter. ConvertBack returns that parsed member, and returns null when there is no string
 * parameter.
 */
using System;
using System.Windows.Data;

namespace Daltevia.Converters
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public Type EnumType { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var param = parameter as string;
            if (param == null || !Enum.IsDefined(EnumType, value)) return false;
            return Enum.Parse(EnumType, param).Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var param = parameter as string;
            if (param == null) return null;
            return Enum.Parse(EnumType, param);
        }
    }

}
