/*
 * Event data carrying the collection of items involved in a change, held read-only from
 * construction.
 */
using System;
using System.Collections;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.Utils
{
    public class CollectionItemsChangedEventArgs : EventArgs
    {
        private readonly ICollection items;

        public ICollection Items { get { return items; } }

        public CollectionItemsChangedEventArgs(ICollection items)
        {
            this.items = items;
        }
    }
}
