/*
 * Carries one item and its text to a filter handler; the item starts out accepted, and the handler
 * may reject it or mark it handled.
 */
using System;

namespace Rallato.Controls
{
    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(object item, string text)
        {
            this.Item = item;
            this.Text = text;
            // default is accepting
            this.IsAccepted = true;
        }

        public bool IsHandled { get; set; }

        public bool IsAccepted { get; set; }

        public object Item { get; private set; }

        public string Text { get; private set; }
    }
}
