/*
 * A binding converter that maps an Answer, Enddialog or Say instance to a brush key from
 * Colors.xaml. It uses Green, Red and Blue respectively and returns null for any other value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NeocronSuite.Plugins.MissionEditor.Contracts.Definitions;

namespace NeocronSuite.Plugins.MissionEditor.Views.Converter
{
    public class TypeToColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The resource dictionary is loaded again from the pack URI on every Convert call.
            var colors = new ResourceDictionary() { Source = new Uri("pack://application:,,,/NeocronSuite.Plugins.MissionEditor;component/Views/Colors.xaml", UriKind.RelativeOrAbsolute) };

            // The checks run in order and the first match wins, so a type deriving from more than
            // one of these gets the earliest color.
            if (value is Answer)
            {
                return colors["Green"];
            }

            if (value is Enddialog)
            {
                return colors["Red"];
            }

            if (value is Say)
            {
                return colors["Blue"];
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
