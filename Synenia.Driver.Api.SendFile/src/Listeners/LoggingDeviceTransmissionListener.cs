/*
 * Records a device transmission's progress, per-item statuses, device state and step timing,
 * writes each change to the NLog logger, and signals listeners through OnStateChange. The setters
 * of CurrentProgress and DeviceStatus and both UpdateStatus overloads call NotifyChanged after
 * changing state. Operations with several steps set _isUpdating so their inner changes are not
 * signalled one by one, and their finally block sends a single notification instead. Start and End
 * force their notification by passing true to OnStateChange. Item statuses collect in ItemStatuses
 * until a subclass consumes them, because this class never clears the list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Synenia.Driver.Api.Executor.Listeners;
using Synenia.Driver.Api.Listeners;
using NLog;

namespace Synenia.Driver.Api.SendFile.Listeners
{
    public class LoggingDeviceTransmissionListener : IDeviceTransmissionListener
    {
        protected ILogger Log { get; set; } = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Pending per-item statuses, appended by UpdateStatus and visible to subclasses; the list
        /// grows until a subclass clears it.
        /// </summary>
        protected List<TransmissionProgressItem> ItemStatuses = new List<TransmissionProgressItem>();
        /// <summary>
        /// Start time of the current step. It stays null until the first StartStep call, so that
        /// first call logs no duration.
        /// </summary>
        private DateTime? _stepStartTimestamp;
        /// <summary>
        /// While true, NotifyChanged does nothing; it is set around operations with several steps
        /// so they send one notification instead of several.
        /// </summary>
        private bool _isUpdating;
        private double _currentProgress;
        private DeviceStatus _deviceState;

        /// <summary>
        /// Receives every notification that is not suppressed; the bool is true for the forced
        /// notifications from Start and End.
        /// </summary>
        public Action<bool> OnStateChange { get; set; }

        public virtual double CurrentProgress
        {
            get
            {
                return _currentProgress;
            }
            set
            {
                // An unchanged value logs and signals nothing; the comparison is against the
                // stored value, which has already been clamped.
                if (_currentProgress == value) return;

                // Values are clamped to MaxProgress. With MaxProgress 0 the value is stored, but
                // no bar is logged and no notification is sent.
                _currentProgress = Math.Min(value, MaxProgress);
                if (MaxProgress == 0)
                {
                    return;
                }

                var width = 40;
                // Builds a 40-character bar. With MaxProgress 10 and value 2.5, 2.5/10*40 gives 10
                // '#' followed by 30 '.', and the line ends with 2.50/10.
                var chars1 = (int)Math.Round((_currentProgress / MaxProgress) * width);
                var chars2 = width - chars1;
                var filler1 = chars2 > 0 ? new string('.', chars2) : "";
                var filler2 = chars1 > 0 ? new string('#', chars1) : "";
                Log.Info(string.Format(CultureInfo.InvariantCulture, "Progress: [{0}{1}] {2:0.00}/{3}", filler2, filler1, _currentProgress, MaxProgress));

                this.NotifyChanged();
            }
        }
        public virtual double MaxProgress { get; set; }
        public double Progress
        {
            get
            {
                // Returns a fraction from 0 to 1. A MaxProgress below 1 is treated as 1, so there
                // is no division by zero; for example, current 50 of max 200 gives 0.25.
                var max = Math.Max(1, MaxProgress);
                return Math.Min(CurrentProgress, max) / max;
            }
        }

        public DateTime? StartTimestamp { get; set; }
        public DateTime? EndTimestamp { get; set; }
        public DeviceStatus DeviceStatus
        {
            get
            {
                return _deviceState;
            }
            set
            {
                // Notifies only when the device state really changes.
                if (_deviceState == value)
                {
                    return;
                }

                _deviceState = value;
                this.NotifyChanged();
            }
        }

        public void Debug(Exception exception, string message, params object[] args)
        {
            Log.Debug(exception, message, args);
        }

        public void Debug(string message, params object[] args)
        {
            Log.Debug(message, args);
        }

        public void Error(Exception exception, string message, params object[] args)
        {
            Log.Error(exception, message, args);
        }

        public void Error(string message, params object[] args)
        {
            Log.Error(message, args);
        }

        public void Info(Exception exception, string message, params object[] args)
        {
            Log.Info(exception, message, args);
        }

        public void Info(string message, params object[] args)
        {
            Log.Info(message, args);
        }

        public void Warn(Exception exception, string message, params object[] args)
        {
            Log.Warn(exception, message, args);
        }

        public void Warn(string message, params object[] args)
        {
            Log.Warn(message, args);
        }

        /// <summary>
        /// Closes the previous step by logging how long it ran, then starts timing the new one. A
        /// null name ends the current step without opening a titled one, which is how End uses it.
        /// </summary>
        public void StartStep(string name)
        {
            var now = DateTime.Now;
            LogDuration("Step ended after {0} seconds", _stepStartTimestamp, now);

            _stepStartTimestamp = now;

            if (name != null)
            {
                Log.Info("----------------------------------------------------------------");
                Log.Info("Step started: {0}", name);
                Log.Info("----------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Logs only when both timestamps are set, passing the difference in seconds as the first
        /// format argument.
        /// </summary>
        private void LogDuration(string text, DateTime? t1, DateTime? t2)
        {
            if (t1 != null && t2 != null)
            {
                Log.Info(text, (t2 - t1).Value.TotalSeconds, CultureInfo.InvariantCulture);
            }
        }

        public void UpdateStatus(IDataSetItem item, DeviceDataSetItemStatus status)
        {
            // An item without an Id, or whose LastModified is null or default DateTime, is logged
            // as a warning and skipped, because MakeProgressItem needs LastModified.
            if (string.IsNullOrEmpty(item.Id))
            {
                Warn("No ID for item {0} - cannot update status", item);
                return;
            }
            if (item.LastModified == null || item.LastModified == default(DateTime))
            {
                Warn("No LastModified date for item {0} - cannot update status", item);
                return;
            }

            this.ItemStatuses.Add(MakeProgressItem(item, status));
            this.NotifyChanged();
        }

        /// <summary>
        /// Adds every valid item and sends one notification from finally, even if enumeration
        /// throws; null or empty input returns without notifying. Unlike the single-item overload,
        /// skipped items are not logged, Ids made only of whitespace are also skipped, and a
        /// LastModified of default DateTime is accepted.
        /// </summary>
        public void UpdateStatus<T>(IEnumerable<T> items, DeviceDataSetItemStatus status) where T : IDataSetItem
        {
            if (items == null || !items.Any())
            {
                return;
            }

            _isUpdating = true;
            try
            {
                foreach (var item in items)
                {
                    if (string.IsNullOrEmpty(item.Id) || item.Id.Trim() == "")
                    {
                        continue;
                    }
                    else if (item.LastModified == null)
                    {
                        continue;
                    }

                    ItemStatuses.Add(MakeProgressItem(item, status));
                }
            }
            finally
            {
                _isUpdating = false;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Copies the item's identity and timestamp together with the given status;
        /// LastModified.Value throws when it is null, so callers filter such items out first.
        /// </summary>
        private static TransmissionProgressItem MakeProgressItem(IDataSetItem item, DeviceDataSetItemStatus status)
        {
            return new TransmissionProgressItem()
            {
                Id = item.Id,
                UId = item.Uid,
                Timestamp = item.LastModified.Value,
                DataSetType = item.DataSet,
                Status = status
            };
        }

        /// <summary>
        /// Sets and logs the start time, then forces a notification once the flag is cleared.
        /// </summary>
        public void Start()
        {
            _isUpdating = true;
            try
            {
                this.StartTimestamp = DateTime.Now;
                Log.Info("Transmission started {0}", StartTimestamp);
            }
            finally
            {
                _isUpdating = false;
                this.NotifyChanged(true);
            }
        }

        /// <summary>
        /// Ends the last step, fills progress up to MaxProgress and logs the total duration. The
        /// progress setter's own notification is suppressed and replaced by the single forced one
        /// in finally.
        /// </summary>
        public void End(TransmissionResult result)
        {
            _isUpdating = true;
            try
            {
                this.StartStep(null);

                this.EndTimestamp = DateTime.Now;
                this.CurrentProgress = this.MaxProgress;

                Log.Info("Transmission ended {0}", EndTimestamp);
                LogDuration("Transmission took {0} seconds", StartTimestamp, EndTimestamp);

                Log.Info("DONE");
            }
            finally
            {
                _isUpdating = false;
                this.NotifyChanged(true);
            }
        }

        /// <summary>
        /// Drops the notification while an operation with several steps is running; otherwise it
        /// passes force to OnStateChange if a handler is set.
        /// </summary>
        protected void NotifyChanged(bool force = false)
        {
            if (_isUpdating)
            {
                return;
            }

            this.OnStateChange?.Invoke(force);
        }
    }
}
