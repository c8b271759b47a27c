/*
 * Collects log lines from several threads under a lock on the list, then hands them out as one
 * string and empties itself. IsChanged lets a reader batch output: it is true only while lines are
 * waiting and at least the threshold in milliseconds has passed since the last line was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formaty2.Utils
{
    class LogBuffer
    {
        public LogBuffer()
            : this(changedThreshold: 0)
        {
        }

        public LogBuffer(int changedThreshold)
        {
            // A threshold of zero, the default, makes IsChanged true as soon as any line is
            // waiting.
            if (changedThreshold < 0)
            {
                throw new ArgumentException("Change threshold must be >= 0");
            }
            _changedThreshold = changedThreshold;
        }

        List<String> _buffer = new List<string>();
        int _changedThreshold;
        DateTime _lastChanged = DateTime.MinValue;        

        public bool IsChanged
        {
            get {
                lock (_buffer)
                {
                    if (!_buffer.Any())
                    {
                        return false;
                    }
                }
                                
                // With a 500 ms threshold and the last line added 200 ms ago, this stays false
                // until 300 ms more pass.
                return (DateTime.Now - _lastChanged).TotalMilliseconds >= _changedThreshold;
            }
        }
                
        public void Append(string data)
        {
            // Blank lines are dropped and do not reset the change timer.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            lock(_buffer)
            {
                _buffer.Add(data);
                _lastChanged = DateTime.Now;
            }
        }


        public void Prepend(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }
            lock (_buffer)
            {
                _buffer.Insert(0, data);
                _lastChanged = DateTime.Now;
            }
        }


        public void AppendFormat(string format, params object[] args)
        {
            Append(string.Format(format, args));
        }
                

        public string GetLog()
        {
            string log = "";
            lock (_buffer)
            {
                if (_buffer.Any())
                {
                    // Lines a and b come out as a, CRLF, b, CRLF; clearing inside the same lock
                    // keeps lines that other threads add from being lost.
                    log = string.Join("\r\n", _buffer);
                    log += "\r\n";
                    _buffer.Clear();
                }                
            }

            return log;
        }
    }
}
