/*
 * Represents a workgroup by name and reports how many clients belong to it. The count is worked
 * out on every read by scanning the shared client list from Clients.GetInstance(). ClientCountStr
 * turns that count into display text, and a private helper raises PropertyChanged events.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.Reflection;

namespace LanreRix
{
    public class WorkgroupStrk : INotifyPropertyChanged
    {
        //--------------------------------------------------------------------------
        public WorkgroupStrk(string inName)
        {
            // The name is set only here, because Name has no setter.
            _name = inName;
        }

        //--------------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;

        //--------------------------------------------------------------------------
        public string Name
        {
            get { return (_name); }
        } // end property
        private string _name;

        //--------------------------------------------------------------------------
        public int ClientCount
        {
            get
            {
                int returnval = 0;
                // The count is never cached, so each read walks the whole client list.
                foreach (ClientStrk item in Clients.GetInstance().Clientlist.Values)
                {
                    // Only clients with a null Signature are counted, and the name match is
                    // ordinal and case-sensitive.
                    if (item.Workgroup == _name && item.Signature == null)
                    {
                        returnval++;
                    }
                } // end for each
                return (returnval);
            }
        } // end property

        //--------------------------------------------------------------------------
        public string ClientCountStr
        {
            get
            {
                string returnval;
                int clientCount = ClientCount;
                if (clientCount == 0)
                {
                    // When the count is zero, the text comes from the "None" entry of the
                    // assembly's resources instead of "0".
                    returnval = new ResourceManager("LanreRix.DLLTextResourceFile", Assembly.GetExecutingAssembly()).GetString("None");
                }
                else
                {
                    returnval = clientCount.ToString();
                }
                return (returnval);
            }
        } // end property

        //--------------------------------------------------------------------------
        private void NotifyPropertyChanged(String info)
        {
            // Without this check, raising the event with no subscribers would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        } // end method

        //----------------------------------------------------------------------
    } // end WorkgroupStrk class
} // end namespace
