using System;
using System.Collections.Generic;
using System.Linq;

namespace RdtGate
{
    /// <summary>
    /// This collection class holds the bundles of one namespace, keyed by bundle name.
    /// </summary>
    public class BundleDictionary : Dictionary<string, GateBundle>
    {
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public BundleDictionary()
            : base()
        {
        }

        /// <summary>
        /// Explicit copy constructor
        /// </summary>
        /// <param name="Original">BundleDictionary to copy from</param>
        public BundleDictionary(BundleDictionary Original)
            : this(Original, false)
        {
        }
        /// <summary>
        /// Constructor specifying wether to copy only the bundle names or the gatebundle content as well
        /// </summary>
        /// <param name="Original">BundleDictionary to copy from</param>
        /// <param name="copyContent">if true, GateBundle data of Original will be copied as well</param>
        public BundleDictionary(BundleDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, GateBundle> entry in Original)
            {
                // With copyContent, a new GateBundle is built from the package data plus the
                // product. Otherwise the existing entries are handed to addGateBundle as they are.
                if (copyContent)
                    addGateBundle(new GateBundle(entry.Value, entry.Value.Product)); // create a copy
                else
                    addGateBundle(entry.Value);
            }
        }

        /// <summary>
        /// adds a bundle, replacing an entry of the same name
        /// </summary>
        /// <param name="Bundle"></param>
        /// <returns></returns>
        public bool addGateBundle(GateBundle Bundle)
        {
            lock (sync)
            {
                // Bundles with an empty name are rejected, and false is returned.
                if (Bundle.Name != "")
                {
                    if (ContainsKey(Bundle.Name))
                    {
                        // The replacement inherits the action owner of the entry it displaces. It
                        // keeps its own owner only if the old entry had none.
                        if (this[Bundle.Name].ActionOwner != null)
                            Bundle.ActionOwner = this[Bundle.Name].ActionOwner;
                        // Dictionary.Add throws on a duplicate key, so the old entry has to go
                        // first.
                        Remove(Bundle.Name);
                    }
                    // Every add or replace refreshes the access time. This includes tombstones and
                    // entries copied in by the constructors.
                    Bundle.lastAccessTime = DateTime.Now;
                    Add(Bundle.Name, Bundle);
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// erase a bundle from the list by marking it for deletion as its copies might be out there
        /// </summary>
        /// <param name="Bundle"></param>
        public void delGateBundle(GateBundle Bundle)
        {
            Bundle.dropActionOwner();
            Bundle.deleted = true;
            Bundle.lastAccessTime = DateTime.Now;
            // The tombstone's stamp is raised by one fuzziness margin above the last known
            // version. Example: known stamp 1000 and a margin of 100 ticks gives 1100.
            Bundle.TimeStamp += GateConnection.TimeStampFuzziness.Ticks; // make them think its newer than what they may have
            // Deleted bundles carry no payload. Only the name, stamp and deleted flag remain, so
            // ToDeletionsList can announce them.
            Bundle.Data = new byte[0];
            // The tombstone goes back in under the same name instead of being removed, so the
            // deletion stays remembered and stays in the lists that are sent.
            addGateBundle(Bundle);
        }

        /// <summary>
        /// returns the list of bundles in a streamlined form for transmission
        /// </summary>
        /// <returns></returns>
        public List<GatePackage> ToDeletionsList(GateConnection con)
        {
            List<GatePackage> result = new List<GatePackage>(Count);
            // This takes the same lock object the product and namespace levels use. Only entries
            // flagged deleted are listed.
            lock (RdtGateService.KnownBundles)
                foreach (KeyValuePair<string, GateBundle> entry in this)
                    if (entry.Value.deleted)
                        result.Add(entry.Value.ToGatePackage(con));
            return result;
        }

        /// <summary>
        /// returns the list of bundles in a streamlined form for transmission
        /// </summary>
        /// <returns></returns>
        public List<GatePackage> ToPackageList(GateConnection con)
        {
            List<GatePackage> result = new List<GatePackage>(Count);
            // This is the counterpart of ToDeletionsList: only entries that are not flagged
            // deleted are listed.
            lock (RdtGateService.KnownBundles)
                foreach (KeyValuePair<string, GateBundle> entry in this)
                    if (!entry.Value.deleted)
                        result.Add(entry.Value.ToGatePackage(con));
            return result;
        }

        /// <summary>
        /// returns wether a package is newer than what we know (or if we do not know it at all)
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isNewerVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (this.ContainsKey(gb.Name))
                    if (gb.TimeStamp <= this[gb.Name].TimeStamp + GateConnection.TimeStampFuzziness.Ticks) // newer - with a margin
                        return false;
            return true;
        }

        /// <summary>
        /// returns wether a package may be distributed by us or must be dropped for that we just switched back to an older version because of network loss
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isTooOldVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (this.ContainsKey(gb.Name))
                    if (gb.TimeStamp <= this[gb.Name].TimeStamp - GateConnection.TimeStampFuzziness.Ticks) // older - with a margin
                        return true;
            return false;
        }

        /// <summary>
        /// just compares the md5 of the bundles of same name
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool matches(GateBundle gb)
        {
            int i = 0;
            lock (RdtGateService.KnownBundles)
            {
                if (!this.ContainsKey(gb.Name))
                    return false;
                // Only the bytes of the incoming digest are compared. A name that is not held here
                // never matches.
                for (i = 0; i < gb.MD5.Length; i++)
                    if (this[gb.Name].MD5[i] != gb.MD5[i])
                        return false;
            }
            return true;
        }

        /// <summary>
        /// This lock is static, so adds are serialised across every BundleDictionary instance. The
        /// read methods lock RdtGateService.KnownBundles instead.
        /// </summary>
        private static object sync = new object();

        internal void AddRange(BundleDictionary bundleDictionary)
        {
            foreach (KeyValuePair<string, GateBundle> entry in bundleDictionary)
            {
                // Unknown names are taken over as they are. Known names are replaced only when the
                // incoming copy is newer by more than the margin.
                if (!ContainsKey(entry.Key))
                {
                    addGateBundle(entry.Value);
                }
                else
                    if (isNewerVersion(entry.Value))
                        addGateBundle(entry.Value);
            }
        }
    }

    /// <summary>
    /// This collection class holds the bundle dictionaries keyed by namespace
    /// </summary>
    public class NamespaceDictionary : Dictionary<string, BundleDictionary>
    {
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public NamespaceDictionary()
            : base()
        {
        }
        /// <summary>
        /// Explicit copy constructor
        /// </summary>
        /// <param name="Original">NamespaceDictionary to copy from</param>
        public NamespaceDictionary(NamespaceDictionary Original)
            : this(Original, false)
        {
        }

        /// <summary>
        /// Constructor specifying wether to copy only the bundle names or the gatebundle content as well
        /// </summary>
        /// <param name="Original">NamespaceDictionary to copy from</param>
        /// <param name="copyContent">if true, GateBundle data of Original will be copied as well</param>
        public NamespaceDictionary(NamespaceDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, BundleDictionary> entry in Original)
                this.Add(entry.Key, new BundleDictionary(entry.Value, copyContent));
        }

        /// <summary>
        /// this implements a hierarchical structure, adding a gatepackage with product, namespace, (...)
        /// </summary>
        /// <param name="Bundle">Bundle to be added / updated</param>
        /// <returns>Bundle got added / updated</returns>
        public bool addGateBundle(GateBundle Bundle)
        {
            lock (RdtGateService.KnownBundles)
            {
                // The namespace level is created on demand, so adding never fails for a new
                // namespace.
                if (!this.ContainsKey(Bundle.Namespace))
                    Add(Bundle.Namespace, new BundleDictionary());
                return this[Bundle.Namespace].addGateBundle(Bundle);
            }
        }

        /// <summary>
        /// use this (in line with findGateBundle) instead of remove to handle the deletion memory
        /// </summary>
        /// <param name="Bundle"></param>
        public void delGateBundle(GateBundle Bundle)
        {
            lock (RdtGateService.KnownBundles)
            {
                // If the namespace is unknown, nothing happens and no tombstone is recorded.
                if (ContainsKey(Bundle.Namespace))
                    this[Bundle.Namespace].delGateBundle(Bundle);
            }
        }

        /// <summary>
        /// returns wether a package is newer than what we know (or if we do not know it at all)
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isNewerVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Namespace))
                    return this[gb.Namespace].isNewerVersion(gb);
            return true;
        }

        /// <summary>
        /// returns wether a package is older than what we know (or even must be dropped for that we just switched back to an older version because of network loss)
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isTooOldVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Namespace))
                    return this[gb.Namespace].isTooOldVersion(gb);
            return false;
        }

        /// <summary>
        /// just compares the md5
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool matches(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Namespace))
                    return this[gb.Namespace].matches(gb);
            return false;
        }

        internal void AddRange(NamespaceDictionary namespaceDictionary)
        {
            foreach (KeyValuePair<string, BundleDictionary> entry in namespaceDictionary)
            {
                // An unknown namespace takes the incoming BundleDictionary object itself into this
                // dictionary. A known namespace merges bundle by bundle.
                if (!ContainsKey(entry.Key))
                    Add(entry.Key, entry.Value);
                else
                    this[entry.Key].AddRange(entry.Value);
            }
        }
    }

    /// <summary>
    /// this collection holds the namespace dictionaries keyed by product
    /// </summary>
    public class ProductsDictionary : Dictionary<string, NamespaceDictionary>
    {
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public ProductsDictionary()
            : base()
        {
        }

        /// <summary>
        /// Explicit copy constructor
        /// </summary>
        /// <param name="Original">ProductsDictionary to copy from</param>
        public ProductsDictionary(ProductsDictionary Original)
            : this(Original, false)
        {
        }

        /// <summary>
        /// Constructor specifying wether to copy only the bundle names or the gatebundle content as well
        /// </summary>
        /// <param name="Original">ProductsDictionary to copy from</param>
        /// <param name="copyContent">if true, GateBundle data of Original will be copied as well</param>
        public ProductsDictionary(ProductsDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, NamespaceDictionary> entry in Original)
                this.Add(entry.Key, new NamespaceDictionary(entry.Value, copyContent));
        }
        /// <summary>
        /// this implements a hierarchical structure, adding a gatepackage with product, namespace, (...)
        /// </summary>
        /// <param name="Bundle">Bundle to be added / updated</param>
        /// <returns>Bundle got added / updated</returns>
        public bool addGateBundle(GateBundle Bundle)
        {
            lock (RdtGateService.KnownBundles)
            {
                // The product level is created on demand, just like the namespace level below it.
                if (!ContainsKey(Bundle.Product))
                    Add(Bundle.Product, new NamespaceDictionary());
                return this[Bundle.Product].addGateBundle(Bundle);
            }
        }

        /// <summary>
        /// use this (in line with findGateBundle) instead of remove to handle the deletion memory
        /// </summary>
        /// <param name="Bundle"></param>
        public void delGateBundle(GateBundle Bundle)
        {
            lock (RdtGateService.KnownBundles)
            {
                // If the product is unknown, the deletion is ignored and no tombstone is kept.
                if (ContainsKey(Bundle.Product))
                    this[Bundle.Product].delGateBundle(Bundle);
            }
        }

        /// <summary>
        /// locates a GateBundle inside the hierarchical structure by product, namespace and name
        /// </summary>
        /// <param name="Match">GatePackage which is to match</param>
        /// <returns>Matching bundle or null</returns>
        public GateBundle findGateBundle(GatePackage Match, string Product)
        {
            // A probe bundle is built from the package so the lookup can use product, namespace
            // and name.
            GateBundle probeBundle = new GateBundle(Match, Product);
            return findGateBundle(probeBundle);
        }
        /// <summary>
        /// locates a GateBundle inside the hierarchical structure
        /// </summary>
        /// <param name="Match">GateBundle which is to match</param>
        /// <returns>Matching bundle or null</returns>
        public GateBundle findGateBundle(GateBundle Match)
        {
            lock (RdtGateService.KnownBundles)
                if (this.ContainsKey(Match.Product) && this[Match.Product].ContainsKey(Match.Namespace) && this[Match.Product][Match.Namespace].ContainsKey(Match.Name))
                {
                    GateBundle result = this[Match.Product][Match.Namespace][Match.Name];
                    // A successful lookup counts as an access and refreshes the access time.
                    result.lastAccessTime = DateTime.Now;
                    return result;
                }
            return null;
        }

        /// <summary>
        /// returns wether a package is newer than what we know (or if we do not know it at all)
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isNewerVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Product))
                    return this[gb.Product].isNewerVersion(gb);
            return true;
        }

        /// <summary>
        /// returns wether a package may be distributed by us or must be dropped for that we just switched back to an older version because of network loss
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool isTooOldVersion(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Product))
                    return this[gb.Product].isTooOldVersion(gb);
            return false;
        }

        /// <summary>
        /// just compares the md5
        /// </summary>
        /// <param name="gb"></param>
        /// <returns></returns>
        public bool matches(GateBundle gb)
        {
            lock (RdtGateService.KnownBundles)
                if (ContainsKey(gb.Product))
                    return this[gb.Product].matches(gb);
            return false;
        }

        /// <summary>
        /// marks this dictionary as a deletion memory
        /// </summary>
        public bool isDeletionMemory;
    }
}
