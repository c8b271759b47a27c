/*
 * Listener that discards every log, step, lifecycle and status call, for runs that need no
 * reporting. Its three properties are plain auto-properties, so progress and device status set by
 * a job read back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Synenia.Driver.Api.Listeners;

namespace Synenia.Driver.Api.Executor.Listeners
{
    [ExcludeFromCodeCoverage]
    public class NullDeviceTransmissionListener : IDeviceTransmissionListener
    {
        public double CurrentProgress { get; set; }
        public double MaxProgress { get; set; }
        public DeviceStatus DeviceStatus { get; set; }

        public void Debug(Exception exception, string message, params object[] args)
        {
        }

        public void Debug(string message, params object[] args)
        {
        }

        public void Error(Exception exception, string message, params object[] args)
        {
        }

        public void Error(string message, params object[] args)
        {
        }

        public void Info(Exception exception, string message, params object[] args)
        {
        }

        public void Info(string message, params object[] args)
        {
        }

        public void Warn(Exception exception, string message, params object[] args)
        {
        }

        public void Warn(string message, params object[] args)
        {
        }

        public void Start()
        {
        }

        public void End(TransmissionResult result)
        {
        }

        public void StartStep(string name)
        {
        }

        public void UpdateStatus(IDataSetItem item, DeviceDataSetItemStatus status)
        {
        }

        /// <summary>
        /// The items sequence is never enumerated, so lazy LINQ queries passed here, such as those
        /// in SendAllFiles, never run.
        /// </summary>
        public void UpdateStatus<T>(IEnumerable<T> items, DeviceDataSetItemStatus status) where T : IDataSetItem
        {
        }
    }
}
