/*
 * A binding converter that maps Answer, Enddialog and Say instances to the same-named entries in
 * Icons.xaml. Any other value, including null, yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;

namespace NeocronSuite.Plugins.MissionEditor.Views.Converter
{
    public class TypeToSymbol : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each call builds a new dictionary from the pack URI, so nothing is cached between
            // conversions.
            var icons = new ResourceDictionary() { Source = new Uri("pack://application:,,,/NeocronSuite.Plugins.MissionEditor;component/Views/Icons.xaml", UriKind.RelativeOrAbsolute) };

            // The type tests run top to bottom and stop at the first match.
            if (value is Answer)
            {
                return icons["Answer"];
            }

            if (value is Enddialog)
            {
                return icons["Enddialog"];
            }

            if (value is Say)
            {
                return icons["Say"];
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
