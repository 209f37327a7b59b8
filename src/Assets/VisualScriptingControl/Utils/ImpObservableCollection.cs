using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.Utils
{
    /// <summary>
    /// An ObservableCollection that also reports the items it loses, when one is removed or all
    /// are cleared, through ItemsRemoved.
    /// </summary>
    public class ImpObservableCollection<T> : ObservableCollection<T>
    {
        public event EventHandler<CollectionItemsChangedEventArgs> ItemsRemoved;

        protected override void ClearItems()
        {
            var removedItems = new List<T>(this);
            base.ClearItems();
            OnItemsRemoved(removedItems);
        }

        protected override void RemoveItem(int index)
        {
            var removedItems = new List<T> { this[index] };
            base.RemoveItem(index);
            OnItemsRemoved(removedItems);
        }

        private void OnItemsRemoved(List<T> removedItems)
        {
            ItemsRemoved?.Invoke(this, new CollectionItemsChangedEventArgs(removedItems));
        }
    }
}
