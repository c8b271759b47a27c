/*
 * Defines a serializable exception that carries an optional message and inner exception, each
 * constructor passing its arguments straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Synenia.Driver.YapDigiSMTCPDevice {
        
        [Serializable]
        public class YapDeviceOperationFailedException : Exception {

                public YapDeviceOperationFailedException() {
                }
                public YapDeviceOperationFailedException(string message) : base(message) {
                }

                public YapDeviceOperationFailedException(string message, Exception innerException): base(message, innerException) {
                }

                /// <summary>
                /// Restores the base message and inner exception when a serialized instance is
                /// rebuilt, as the Serializable attribute requires.
                /// </summary>
                protected YapDeviceOperationFailedException(SerializationInfo info, StreamingContext context): base(info, context) {
                }
        };
 
}
