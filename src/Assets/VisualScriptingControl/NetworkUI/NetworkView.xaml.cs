/*
 * Hosts a node graph and keeps it in step with the mouse and with layout. The NodesList handlers
 * forward its selection changes through SelectionChanged and move a node while the left button
 * drags it. draggedNode and lastMousePosition carry the drag from button down, through each move,
 * to button up. The attached Connector property hooks a marked element's LayoutUpdated, so its
 * connector's Hotspot is worked out again in this control's coordinates after every layout pass.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NeocronSuite.Plugins.MissionEditor.Contracts.Network;
using NeocronSuite.Plugins.MissionEditor.Models.Logic;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.NetworkUI
{
    /// <summary>
    /// Graph control: the network's nodes sit on a canvas at their X/Y and move when dragged with
    /// the mouse; its connections are drawn between their connectors' hotspots. An element of the
    /// node template marked with NetworkView.Connector keeps that connector's hotspot at its
    /// centre.
    /// </summary>
    public partial class NetworkView : UserControl
    {
        public static readonly DependencyProperty NetworkProperty =
            DependencyProperty.Register(nameof(Network), typeof(Network), typeof(NetworkView));

        public static readonly DependencyProperty NodeTemplateProperty =
            DependencyProperty.Register(nameof(NodeTemplate), typeof(DataTemplate), typeof(NetworkView));

        /// <summary>
        /// Only the first assignment of a connector to an element, where the old value is null,
        /// hooks LayoutUpdated, so moving from one connector to another adds no second handler.
        /// </summary>
        public static readonly DependencyProperty ConnectorProperty =
            DependencyProperty.RegisterAttached("Connector", typeof(Connector), typeof(NetworkView), new PropertyMetadata(OnConnectorChanged));

        /// <summary>
        /// Null while no node is being dragged.
        /// </summary>
        private NetworkNode draggedNode;
        private Point lastMousePosition;

        public NetworkView()
        {
            InitializeComponent();
        }

        public event SelectionChangedEventHandler SelectionChanged;

        public Network Network
        {
            get => (Network)GetValue(NetworkProperty);
            set => SetValue(NetworkProperty, value);
        }

        public DataTemplate NodeTemplate
        {
            get => (DataTemplate)GetValue(NodeTemplateProperty);
            set => SetValue(NodeTemplateProperty, value);
        }

        /// <summary>
        /// Whatever item NodesList has selected, or null.
        /// </summary>
        public object SelectedNode => NodesList.SelectedItem;

        public static Connector GetConnector(DependencyObject element)
        {
            return (Connector)element.GetValue(ConnectorProperty);
        }

        public static void SetConnector(DependencyObject element, Connector value)
        {
            element.SetValue(ConnectorProperty, value);
        }

        private static void OnConnectorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == null)
            {
                ((UIElement)element).LayoutUpdated += (sender, args) => UpdateHotspot((FrameworkElement)element);
            }
        }

        private static void UpdateHotspot(FrameworkElement element)
        {
            // Walks up to the nearest NetworkView. If the element is not yet in the visual tree,
            // or sits outside a NetworkView, ancestor ends null and the hotspot is left as it was.
            var ancestor = VisualTreeHelper.GetParent(element);
            while (ancestor != null && !(ancestor is NetworkView))
            {
                ancestor = VisualTreeHelper.GetParent(ancestor);
            }

            var connector = GetConnector(element);
            if (ancestor != null && connector != null)
            {
                // Maps the element's centre into the view's coordinates. An element 20 by 10 whose
                // top left lies at (100, 50) in the view gives a hotspot of (110, 55).
                connector.Hotspot = element.TransformToAncestor((Visual)ancestor).Transform(new Point(element.ActualWidth / 2, element.ActualHeight / 2));
            }
        }

        private void NodesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private void NodesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Finds the ListBoxItem that holds the pressed element. A press on empty space, or on
            // an item whose DataContext is not a NetworkNode, leaves draggedNode null, so no drag
            // starts.
            var container = ItemsControl.ContainerFromElement(NodesList, (DependencyObject)e.OriginalSource) as ListBoxItem;
            draggedNode = container?.DataContext as NetworkNode;
            lastMousePosition = e.GetPosition(this);
        }

        private void NodesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Checking the button as well stops moving the node when the button was released
            // outside the list.
            if (draggedNode == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var position = e.GetPosition(this);
            // The node moves by the mouse's travel since the last event. From (100, 50) to (104,
            // 47) it moves 4 right and 3 up.
            draggedNode.X += position.X - lastMousePosition.X;
            draggedNode.Y += position.Y - lastMousePosition.Y;
            // Storing the position keeps each step incremental, so the moves add up to the whole
            // drag without drift.
            lastMousePosition = position;
        }

        private void NodesList_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            draggedNode = null;
        }
    }
}
