/*
 * Loads application settings from an XML document whose values sit under a /config root and
 * exposes them as read-only properties, all filled once by Load. The three constructors only
 * choose the source: a given file path, a fixed file name in the assembly's directory, or a
 * caller's stream. Load reads each value through two helpers that return a default or null when an
 * element is missing. It also requires library access to be set by either a pb_config string or a
 * pb_creek_port endpoint, never both. GetPbConfigWithRemoteIp rewrites the stored pb_config per
 * call without changing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.XPath;
using System.Net;
using System.Reflection;

namespace QuaraNor
{
    public class ConfigurationBatch
    {

        internal string files_path { get; private set; }

        /// <summary>
        /// Null when the element is absent. If the element is present, even empty, pb_log_to_file
        /// and pb_transmission_timeout are read, and a positive pb_creek_port is rejected.
        /// </summary>
        internal string pb_config { get; private set; }

        internal bool pb_log_to_file { get; private set; }

        /// <summary>
        /// Read with a default of 10 in both the pb_config branch and the pb_creek_port branch, so
        /// it stays 0 when neither is configured.
        /// </summary>
        internal int pb_transmission_timeout { get; private set; }



        internal bool ws_disable { get; private set; }

        internal Uri app_main_ws_address { get; private set; }

        internal Uri app_evoucher_ws_address { get; private set; }

        internal Uri app_loyalty_ws_address { get; private set; }

        internal Uri app_coupon_ws_address { get; private set; }

        /// <summary>
        /// Stays null unless pb_creek_port is greater than zero.
        /// </summary>
        internal IPEndPoint pb_creek_endpoint { get; private set; }

        /// <summary>
        /// Returns the text of the first matching node, even when that text is empty. The default
        /// is used only when no node matches, so an empty element does not fall back to it.
        /// </summary>
        private string GetValueAsString(XPathNavigator xpnav, string path, string default_value)
        {

            XPathNavigator xpnode = xpnav.SelectSingleNode(path);

            if (xpnode != null)
                return xpnode.Value;
            else
                return default_value;



        }

        /// <summary>
        /// An absent or empty element gives null, so a caller can test each address for null. A
        /// non-empty value that is not a valid URI makes the Uri constructor throw out of Load.
        /// </summary>
        private Uri GetValueAsUri(XPathNavigator xpnav, string path)
        {

            XPathNavigator xpnode = xpnav.SelectSingleNode(path);

            if (xpnode != null && xpnode.Value.Length > 0)
                return new Uri(xpnode.Value);

            return null;
        }


        /// <summary>
        /// Treats pb_config as space-separated key=value tokens and replaces the remote_ip token
        /// with one for the given address, appended at the end. For example, "a=1 remote_ip=X b=2"
        /// becomes "a=1 b=2 remote_ip=Y". A null address returns pb_config unchanged.
        /// </summary>
        internal string GetPbConfigWithRemoteIp(IPAddress remote_ip)
        {

            if (remote_ip != null)
            {

                List<string> cfg_elems = pb_config.Split(' ').ToList();

                // FindIndex stops at the first match, so only one existing remote_ip token is
                // removed.
                int index = cfg_elems.FindIndex((param) => (param.Split('=')[0]) == "remote_ip");

                if (index >= 0)
                    cfg_elems.RemoveAt(index);

                cfg_elems.Add("remote_ip=" + remote_ip.ToString());

                return string.Join(" ", cfg_elems);
            }

            return pb_config;
        }



        /// <summary>
        /// Later reads depend on earlier ones: the creek settings are checked against pb_config, so
        /// pb_config must be read first.
        /// </summary>
        private void Load(Stream config)

        {



            XPathDocument document = new XPathDocument(config);

            XPathNavigator rdr = document.CreateNavigator();





            files_path = GetValueAsString(rdr, "/config/files_path", DefaultPath);







            pb_config = GetValueAsString(rdr, "/config/pb_config", null);



            if (pb_config != null)

            {

                string s_val = GetValueAsString(rdr, "/config/pb_log_to_file", "false");

                // Only the exact lowercase strings are accepted. Anything else, such as "True" or
                // "1", makes configuration loading fail.
                switch (s_val)

                {

                    case "true":
                        pb_log_to_file = true;
                        break;

                    case "false":
                        pb_log_to_file = false;
                        break;



                    default:

                        throw new Exception("Nieprawidłowa wartość parametru pb_log_to_file w pliku configuracyjnym");





                }



                pb_transmission_timeout = int.Parse(GetValueAsString(rdr, "/config/pb_transmission_timeout", "10"));

            }







            string pb_creek_host = GetValueAsString(rdr, "/config/pb_creek_host", "127.0.0.1");

            int pb_creek_port = int.Parse(GetValueAsString(rdr, "/config/pb_creek_port", "0"));



            if (pb_creek_port > 0)

            {

                // A positive port alongside a pb_config element is rejected, because access to the
                // library must be defined one way only.
                if (pb_config != null)

                    throw new Exception("Wartości config/pb_config i config/pb_creek_port wzajemnie się wykluczają. Wymagane jest jednoznaczne określenie dostępu do biblioteki");



                // IPAddress.Parse accepts only a literal address, not a host name.
                pb_creek_endpoint = new IPEndPoint(IPAddress.Parse(pb_creek_host), pb_creek_port);



                pb_transmission_timeout = int.Parse(GetValueAsString(rdr, "/config/pb_transmission_timeout", "10"));

            }







            //Określenie parametrów komunikacji z usługami sieciowymi APP

            string s_ws_disable = GetValueAsString(rdr, "/config/ws_disable", "false");

            // Parsed with the same strict rule as pb_log_to_file.
            switch (s_ws_disable)

            {

                case "true":

                    ws_disable = true;

                    break;



                case "false":

                    ws_disable = false;

                    break;



                default:

                    throw new Exception("Nieprawidłowa wartość parametru ws_disable w pliku configuracyjnym");



            }




            app_main_ws_address = GetValueAsUri(rdr, "/config/app_main_ws_address");

            app_evoucher_ws_address = GetValueAsUri(rdr, "/config/app_evoucher_ws_address");

            app_loyalty_ws_address = GetValueAsUri(rdr, "/config/app_loyalty_ws_address");

            app_coupon_ws_address = GetValueAsUri(rdr, "/config/app_coupon_ws_address");



        }



        public ConfigurationBatch(string config_file)
        {
            // The using block disposes the reader and its underlying file stream once Load has
            // finished.
            using (StreamReader cf = new StreamReader(config_file))
            {
                Load(cf.BaseStream);
            }
        }

        public ConfigurationBatch()
        {

           
                // Looks for bratevel_config.xml in the directory that DefaultPath returns.
                using (StreamReader cf = new StreamReader(Path.Combine(DefaultPath, "bratevel_config.xml")))
                {
                    Load(cf.BaseStream);
                }
            
        }

        public ConfigurationBatch(Stream config)
        {
            // Load does not dispose the stream, so the caller still owns it.
            Load(config);
        }



        /// <summary>
        /// Turns the assembly's CodeBase file URI into a local directory: UriBuilder gives the
        /// escaped path, and unescaping turns sequences such as %20 back into characters before the
        /// directory part is taken.
        /// </summary>
        internal static string DefaultPath
        {
            get
            {
                string executable_loc = Assembly.GetExecutingAssembly().CodeBase;

                UriBuilder loc = new UriBuilder(executable_loc);

                return Path.GetDirectoryName(Uri.UnescapeDataString(loc.Path));
            }
        }



    }

}
