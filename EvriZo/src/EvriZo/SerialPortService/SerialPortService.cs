/*
 * Polls the machine's serial port names once a second and reports the differences as events.
 * Subscribing through PortsChanged takes a sorted baseline and starts a timer. Each tick of Check
 * compares a fresh list with the stored one under _lock, then calls the handlers outside it. The
 * subscribe path, STOP and the timer thread all share these fields, so each change to them takes
 * _lock.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace EvriZo.SerialPortService
{
    /// <summary>Signature of the host's native callback, given the ";"-joined inserted port names.</summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    public delegate void USBInEvent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string porty);

    public enum EventType
    {
        Insertion,
        Removal,
    }

    public class PortsChangedArgs : EventArgs
    {
        public EventType EventType { get; private set; }
        public string[] SerialPorts { get; private set; }

        public PortsChangedArgs(EventType eventType, string[] serialPorts)
        {
            EventType = eventType;
            SerialPorts = serialPorts;
        }
    }

    /// <summary>
    /// Watches the serial ports of the machine (SerialPort.GetPortNames, once a second) and raises
    /// PortsChanged with the ports that appeared or disappeared. Watching starts with the first
    /// subscriber and ends with STOP.
    /// </summary>
    public static class SerialPortService
    {
        private static readonly object _lock = new object();
        private static string[] _serialPorts;
        private static Timer _timer;
        private static EventHandler<PortsChangedArgs> _portsChanged;

        public static event EventHandler<PortsChangedArgs> PortsChanged
        {
            add
            {
                lock (_lock)
                {
                    _portsChanged += value;
                    if (_timer == null)
                    {
                        // The baseline is taken here so ports already present when the first
                        // handler subscribes are not reported as inserted; after STOP, the next
                        // subscriber takes a new one.
                        _serialPorts = GetPorts();
                        _timer = new Timer(Check, null, 1000, 1000);
                    }
                }
            }
            remove
            {
                lock (_lock)
                {
                    _portsChanged -= value;
                }
            }
        }

        /// <summary>Stops watching and drops every handler.</summary>
        public static void STOP()
        {
            lock (_lock)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
                _portsChanged = null;
            }
        }

        private static string[] GetPorts()
        {
            return SerialPort.GetPortNames().OrderBy(s => s).ToArray();
        }

        private static void Check(object state)
        {
            EventHandler<PortsChangedArgs> handler;
            string[] added, removed;
            lock (_lock)
            {
                // A tick already queued when STOP disposed the timer finds it null and raises
                // nothing.
                if (_timer == null) return;
                string[] now = GetPorts();
                // Except yields each name once. Example: stored {COM1, COM3} and now {COM1, COM4}
                // give added [COM4] and removed [COM3], raised as one Insertion event and then one
                // Removal event.
                added = now.Except(_serialPorts).ToArray();
                removed = _serialPorts.Except(now).ToArray();
                _serialPorts = now;
                // The handler list is copied under the lock and invoked after the lock is
                // released, so a handler can subscribe or call STOP without waiting on this tick;
                // sender is null because the service is static.
                handler = _portsChanged;
            }
            if (handler == null) return;
            if (added.Length > 0) handler(null, new PortsChangedArgs(EventType.Insertion, added));
            if (removed.Length > 0) handler(null, new PortsChangedArgs(EventType.Removal, removed));
        }
    }
}
