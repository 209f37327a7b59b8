/*
 * A binding converter that turns a Connector into Visible when it has any attached connection, and
 * into Hidden otherwise. Any value that is not a Connector, including null, also gives Hidden.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NeocronSuite.Plugins.MissionEditor.Models.Logic;

namespace NeocronSuite.Plugins.MissionEditor.Views.Converter
{
    public class HasConnectionVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Connector c)
            {
                // Hidden, unlike Collapsed, keeps the element's layout space.
                return c.AttachedConnections.Any() ? Visibility.Visible : Visibility.Hidden;
            }

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
