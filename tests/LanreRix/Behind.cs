using System.Reflection;
using LanreRix;

namespace Tests.LanreRix
{
    /// <summary>Sets the flags that the authentication and licence checks set, so tests begin behind them.</summary>
    static class Behind
    {
        public static Options AuthenticatedOptions(string internalLicense = null)
        {
            Options options = new Options();
            Set(options, "_hasauthentication", true);
            if (internalLicense != null)
                Set(options, "_internallicense", internalLicense);
            return options;
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
