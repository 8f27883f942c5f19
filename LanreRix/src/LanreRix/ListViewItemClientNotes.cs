/*
 * A list view row that carries a client note record and a message ID next to its display text.
 */
using System;
using System.Windows.Forms;

namespace LanreRix
{
    public class ListViewItemClientNotes : ListViewItem
    {
        private ClientNoteStrk _data;
        private uint _messageid;

        public ListViewItemClientNotes(String text) : base(text) { }
        public uint MessageID
        {
            get { return this._messageid; }
            set { this._messageid = value; }
        }
        public ClientNoteStrk Data
        {
            get { return this._data; }
            set { this._data = value; }
        }
    }

}
