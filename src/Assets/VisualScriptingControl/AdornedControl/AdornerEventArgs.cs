/*
 * Routed event data that also carries the adorner element, which the constructor sets once and
 * callers can then only read.
 */
using System.Windows;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.AdornedControl
{
    public class AdornerEventArgs : RoutedEventArgs
    {
        public AdornerEventArgs(RoutedEvent routedEvent, object source,
            FrameworkElement adorner) : base(routedEvent, source)
        {
            Adorner = adorner;
        }

        public FrameworkElement Adorner { get; }
    }
}
