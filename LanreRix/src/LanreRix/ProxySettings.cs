/*
 * Holds HTTP proxy settings as plain values.
 */
using System;


namespace LanreRix
{
    public class ProxySettings
    {
        private bool _useproxy;
        /// <summary>
        /// The string settings start as empty strings rather than null.
        /// </summary>
        private String _proxyserver = String.Empty;
        private String _proxyport = String.Empty;
        private String _proxyusername = String.Empty;
        private String _proxypassword = String.Empty;
        private bool _proxyneedpwd;

        /// <summary>
        /// The password is kept as an ordinary string.
        /// </summary>
        public String HTTPProxyPassword
        {
            get { return _proxypassword; }
            set { _proxypassword = value; }
        }
        public String HTTPProxyServer
        {
            get { return _proxyserver; }
            set { _proxyserver = value; }
        }
        public String HTTPProxyPort
        {
            get { return _proxyport; }
            set { _proxyport = value; }
        }
        public String HTTPProxyUsername
        {
            get { return _proxyusername; }
            set { _proxyusername = value; }
        }
        /// <summary>
        /// The two flags only store values; they do not clear or check the string properties.
        /// </summary>
        public bool UseHTTPProxy
        {
            get { return _useproxy; }
            set { _useproxy = value; }
        }
        public bool HTTPProxyNeedPassword
        {
            get { return _proxyneedpwd; }
            set { _proxyneedpwd = value; }
        }
    }
}
