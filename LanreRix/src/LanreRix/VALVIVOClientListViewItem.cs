/*
 * A list view row that carries a client record next to its display text.
 */
using System;
using System.Windows.Forms;

namespace LanreRix
{
    public class VALVIVOClientListViewItem : ListViewItem
    {
        private ClientStrk _data;

        public VALVIVOClientListViewItem(String text) : base(text) { }

        public ClientStrk Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
