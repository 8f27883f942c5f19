/*
 * Keeps one shared registry of workgroups keyed by name, reached through GetInstance. Lookups can
 * create a missing workgroup on demand, and AddOrModifyWorkgroup replaces any entry with the same
 * name, so every caller of the instance sees the same dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanreRix
{
    /// <summary>
    /// contains all workgroups of this user known
    /// </summary>
    public class Workgroups
    {
        private Dictionary<string, WorkgroupStrk> _workgrouplist;
        /// <summary>
        /// Created when the class is first used, and GetInstance always returns this object.
        /// </summary>
        private static Workgroups instance = new Workgroups();

        internal Workgroups()
        {
            _workgrouplist = new Dictionary<string, WorkgroupStrk>();
        }
        
        /// <summary>
        /// returns the only instance of Workgroups
        /// </summary>
        /// <returns>only instance</returns>
        public static Workgroups GetInstance()
        {
            return Workgroups.instance;
        }
        
        internal Dictionary<string, WorkgroupStrk> WorkgroupList
        {
            get
            {
                return _workgrouplist;
            }
            set
            {
                _workgrouplist = value;
            }
        }

        /// <returns>found workgroup or null, if not found</returns>
        public WorkgroupStrk GetWorkgroupByName(string inName, bool inCreateIfNotExists)
        {
            WorkgroupStrk result = null;
            
            // A null name returns null without touching the dictionary, whatever
            // inCreateIfNotExists says.
            if (inName == null)
            {
                return result;
            }

            if (_workgrouplist.ContainsKey(inName))
            {
                _workgrouplist.TryGetValue(inName, out result);
            }
            else
            {
                if (inCreateIfNotExists)
                {
                    // If the name is missing and the flag is false, result stays null; if the flag
                    // is true, the new workgroup is stored, so a later lookup returns this same
                    // object.
                    result = new WorkgroupStrk(inName);
                    _workgrouplist.Add(result.Name, result);
                }
            }
            return result;
        }

        public void AddOrModifyWorkgroup(WorkgroupStrk inWorkgroupStrk)
        {
            // Remove comes first because Dictionary.Add throws on an existing key, so the stored
            // object is replaced by the one passed in.
            if (_workgrouplist.ContainsKey(inWorkgroupStrk.Name))
            {
                _workgrouplist.Remove(inWorkgroupStrk.Name);
            }
            _workgrouplist.Add(inWorkgroupStrk.Name, inWorkgroupStrk);
        }
    }
}
