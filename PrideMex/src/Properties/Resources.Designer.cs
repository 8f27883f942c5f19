namespace PrideMex.Properties {
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class for the pictures of the console (blank placeholders).
    /// </summary>
    internal class Resources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PrideMex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Hint_background {
            get { return (Bitmap)ResourceManager.GetObject("Hint_background", resourceCulture); }
        }

        internal static Bitmap Hint_links {
            get { return (Bitmap)ResourceManager.GetObject("Hint_links", resourceCulture); }
        }

        internal static Bitmap Hint_rechts {
            get { return (Bitmap)ResourceManager.GetObject("Hint_rechts", resourceCulture); }
        }

        internal static Bitmap _16x16_Disabled {
            get { return (Bitmap)ResourceManager.GetObject("_16x16_Disabled", resourceCulture); }
        }

        internal static Bitmap _20x96_Attention {
            get { return (Bitmap)ResourceManager.GetObject("_20x96_Attention", resourceCulture); }
        }

        internal static Bitmap _24x24_Deteils {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_Deteils", resourceCulture); }
        }

        internal static Bitmap _24x24_Exit {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_Exit", resourceCulture); }
        }

        internal static Bitmap _24x24_List {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_List", resourceCulture); }
        }

        internal static Bitmap _24x24_LockAudio {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockAudio", resourceCulture); }
        }

        internal static Bitmap _24x24_LockAudio_colored {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockAudio_colored", resourceCulture); }
        }

        internal static Bitmap _24x24_LockPrinter {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockPrinter", resourceCulture); }
        }

        internal static Bitmap _24x24_LockPrinter_colored {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockPrinter_colored", resourceCulture); }
        }

        internal static Bitmap _24x24_LockScreen {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockScreen", resourceCulture); }
        }

        internal static Bitmap _24x24_LockScreen_colored {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockScreen_colored", resourceCulture); }
        }

        internal static Bitmap _24x24_LockUSB {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockUSB", resourceCulture); }
        }

        internal static Bitmap _24x24_LockUSB_colored {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_LockUSB_colored", resourceCulture); }
        }

        internal static Bitmap _24x24_Miniatur {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_Miniatur", resourceCulture); }
        }

        internal static Bitmap _24x24_Shield {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_Shield", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockInternet {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockInternet", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockInternet_light {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockInternet_light", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockPrinters {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockPrinters", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockPrinters_light {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockPrinters_light", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockUSB {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockUSB", resourceCulture); }
        }

        internal static Bitmap _24x24_UnlockUSB_light {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_UnlockUSB_light", resourceCulture); }
        }

        internal static Bitmap _24x24_WoL {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_WoL", resourceCulture); }
        }

        internal static Bitmap _24x24_bigSymbol {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_bigSymbol", resourceCulture); }
        }

        internal static Bitmap _24x24_lockInternet {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_lockInternet", resourceCulture); }
        }

        internal static Bitmap _24x24_lockInternet_colored {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_lockInternet_colored", resourceCulture); }
        }

        internal static Bitmap _24x24_shutdown {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_shutdown", resourceCulture); }
        }

        internal static Bitmap _24x24_smallSymbols {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_smallSymbols", resourceCulture); }
        }

        internal static Bitmap _24x24_unlockAudio {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_unlockAudio", resourceCulture); }
        }

        internal static Bitmap _24x24_unlockAudio_light {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_unlockAudio_light", resourceCulture); }
        }

        internal static Bitmap _24x24_unlockScreen_light {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_unlockScreen_light", resourceCulture); }
        }

        internal static Bitmap _24x24_unlock_Screen {
            get { return (Bitmap)ResourceManager.GetObject("_24x24_unlock_Screen", resourceCulture); }
        }

        internal static Bitmap _640x480_ListviewBackground {
            get { return (Bitmap)ResourceManager.GetObject("_640x480_ListviewBackground", resourceCulture); }
        }
    }
}
