/*
 * Extends the logging listener so that each state change is also posted to a web service URL as an
 * XML TransmissionProgress document. The constructor wires UpdateRemoteStatus into OnStateChange,
 * so every notification from the base class reaches it. ShouldUpdate limits unforced calls to at
 * most one per minimum interval, and a payload identical to the last one sent is not resent. After
 * a successful post the pending item statuses are cleared, so each request carries only the items
 * reported since the previous successful one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using Synenia.Driver.Api.Executor.Listeners;
using Synenia.Driver.Api.Listeners;
using NLog;

namespace Synenia.Driver.Api.SendFile.Listeners
{
    public class WebServiceDeviceTransmissionListener : LoggingDeviceTransmissionListener
    {
        /// <summary>
        /// Random identifier created once per instance and sent in every payload, so all posts from
        /// one run share it.
        /// </summary>
        private readonly string _guid;
        /// <summary>
        /// Minimum number of milliseconds between unforced posts; 0 lets every notification
        /// through.
        /// </summary>
        private readonly int _minUpdateInterval;
        readonly XmlSerializer _serializer = new XmlSerializer(typeof(TransmissionProgress));
        private DateTime? _lastUpdateTimestamp;
        private readonly string _url;
        /// <summary>
        /// Last payload that was posted successfully, used to skip sending an identical one.
        /// </summary>
        private string _previousMessage;
        private string _assemblyVersion;

        public WebServiceDeviceTransmissionListener(string url, int minUpdateInterval = 0)
        {
            this._url = url;
            this._guid = Guid.NewGuid().ToString();
            this._minUpdateInterval = minUpdateInterval;
            this.OnStateChange = UpdateRemoteStatus;
        }

        internal protected void UpdateRemoteStatus(bool force)
        {
            // Calls held back by the interval return before doing any work; forced calls from
            // Start and End always pass.
            if (!ShouldUpdate(force))
            {
                return;
            }

            Log.Info("Updating status");
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(_url);
                httpWebRequest.ContentType = "application/xml; charset=utf-8";
                httpWebRequest.Method = "POST";

                Log.Info("Updating status: HttpWebRequest update");

                var progress = new TransmissionProgress
                {
                    GUID = _guid,
                    DriverVersion = this.GetAssemblyVersion(),
                    Progress = this.Progress,
                    DeviceStatus = this.DeviceStatus,
                    ItemStatuses = this.ItemStatuses
                };

                Log.Info("Updating status: payload deviceStatus: " + progress.DeviceStatus.ToString());

                string serialized;
                using (StringWriter textWriter = new StringWriter())
                {
                    using (var xmlWriter = XmlWriter.Create(textWriter, new XmlWriterSettings { Indent = false }))
                    {
                        _serializer.Serialize(xmlWriter, progress);
                        serialized = textWriter.ToString();
                    }
                }

                // When the payload is unchanged nothing is sent, but ShouldUpdate has already
                // moved the interval timestamp forward.
                if (serialized == _previousMessage)
                {
                    return;
                }

                Log.Info("Updating status: message is different from the previous one");

                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(serialized);
                    streamWriter.Flush();
                }

                Log.Info("Updating status: streamWriter update");

                // Waits for the response and reads its body to the end; the body is then
                // discarded.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Log.Info("Updating status: httpResponse update");

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    streamReader.ReadToEnd();
                }

                Log.Info("Updating status: streamReader ReadToEnd");

                // These are set only after a successful round trip, so after a WebException the
                // same items stay in ItemStatuses and go out with the next update.
                _previousMessage = serialized;
                ItemStatuses.Clear();

                Log.Info("Updating status - done");
            }
            catch (WebException ex)
            {
                // Only WebException is caught and logged, and its response, if any, is closed;
                // other exceptions propagate to whoever raised the notification.
                Log.Error("Error while updating status using web service {0}", ex.Message);
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
            }
        }

        /// <summary>
        /// Allows the first call and every forced call, resetting the timer. Otherwise, with an
        /// interval of 1000, a call 400 ms after the last allowed one is refused without moving the
        /// timer, while a call at 1200 ms is allowed and becomes the new reference point.
        /// </summary>
        protected internal bool ShouldUpdate(bool force)
        {
            var timestamp = DateTime.Now;
            if (force || _lastUpdateTimestamp == null)
            {
                _lastUpdateTimestamp = timestamp;
                return true;
            }

            if ((timestamp - _lastUpdateTimestamp.Value).TotalMilliseconds < _minUpdateInterval)
            {
                return false;
            }

            _lastUpdateTimestamp = timestamp;
            return true;
        }

        /// <summary>
        /// Reads the product version of the assembly that defines TransmissionProgress once and
        /// caches it for later payloads.
        /// </summary>
        private string GetAssemblyVersion()
        {
            if (_assemblyVersion == null)
            {
                var assembly = typeof(TransmissionProgress).Assembly;
                _assemblyVersion = FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion;
            }

            return _assemblyVersion;
        }
    }
}
