// Stand-in for Prism's single active region, as Prism makes it for a ContentControl: it holds
// named views, of which at most one is active. It knows no control; the bootstrapper shows the
// active view in the region's ContentControl.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }

        ObservableCollection<object> Views { get; }

        ObservableCollection<object> ActiveViews { get; }

        void Add(object view, string viewName);

        void Activate(object view);

        void Deactivate(object view);

        object GetView(string viewName);
    }

    public class Region : IRegion
    {
        private readonly Dictionary<string, object> viewsByName = new Dictionary<string, object>();

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ObservableCollection<object> Views { get; } = new ObservableCollection<object>();

        public ObservableCollection<object> ActiveViews { get; } = new ObservableCollection<object>();

        /// <summary>
        /// The first view added to a region without an active view becomes active.
        /// </summary>
        public void Add(object view, string viewName)
        {
            viewsByName.Add(viewName, view);
            Views.Add(view);

            if (ActiveViews.Count == 0)
            {
                Activate(view);
            }
        }

        /// <summary>
        /// The activated view becomes the only active one.
        /// </summary>
        public void Activate(object view)
        {
            if (ActiveViews.Contains(view))
            {
                return;
            }

            ActiveViews.Clear();
            ActiveViews.Add(view);
        }

        public void Deactivate(object view)
        {
            ActiveViews.Remove(view);
        }

        /// <summary>
        /// Null when no view was added under that name.
        /// </summary>
        public object GetView(string viewName)
        {
            return viewsByName.TryGetValue(viewName, out var view) ? view : null;
        }
    }
}
