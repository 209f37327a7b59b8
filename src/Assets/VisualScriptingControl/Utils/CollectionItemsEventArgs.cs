/*
 * Event data holding a collection of items, fixed at construction and exposed through the
 * read-only Items property.
 */
using System;
using System.Collections;

namespace NeocronSuite.Plugins.MissionEditor.Assets.VisualScriptingControl.Utils
{
    public class CollectionItemsEventArgs : EventArgs
    {
        private readonly ICollection items;

        public ICollection Items { get { return items; } }

        public CollectionItemsEventArgs(ICollection items)
        {
            this.items = items;
        }
    }
}
