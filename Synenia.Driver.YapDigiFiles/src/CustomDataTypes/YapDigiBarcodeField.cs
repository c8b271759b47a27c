/*
 * Links a barcode field to an AI code file, either by number or by the file object, and keeps the
 * two in step through their setters; StatusField holds the print status. The default constructor
 * calls Reset, while the other two constructors assign only through the setters.
 */
using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    [Serializable]
    public class YapDigiBarcodeField
    {
        private int _aiCodeLinkedNumber;
        private YapDigiAICodeFile _aiCodeFile;

        public int AICodeLinkedNumber
        {
            get { return _aiCodeLinkedNumber; }
            // A positive number replaces the stored file with a new YapDigiAICodeFile; zero or
            // less keeps the current file, which is still null when the number constructor is
            // used.
            set
            {
                _aiCodeLinkedNumber = value;
                if (value > 0)
                {
                    _aiCodeFile = new YapDigiAICodeFile();
                }
            }
        }
        public YapBarcodeFieldStatusTypes StatusField { get; set; }
        public YapDigiAICodeFile AiCodeFile
        {
            get { return _aiCodeFile; }
            // A non-null file copies its AICodeNumber into the linked number, so a file numbered 5
            // gives AICodeLinkedNumber 5; null clears the file but keeps the old number.
            set
            {
                _aiCodeFile = value;
                if (value != null)
                {
                    _aiCodeLinkedNumber = value.AICodeNumber;
                }
            }
        }
        public void Reset()
        {
            _aiCodeLinkedNumber = 0;
            StatusField = YapBarcodeFieldStatusTypes.Print;
            _aiCodeFile = new YapDigiAICodeFile();
        }
        public YapDigiBarcodeField()
        {
            Reset();
        }

        public YapDigiBarcodeField(int aiCodeLinkedNumber, YapBarcodeFieldStatusTypes statusField)
        {
            AICodeLinkedNumber = aiCodeLinkedNumber;
            StatusField = statusField;
        }

        public YapDigiBarcodeField(YapDigiAICodeFile aiCodeFile, YapBarcodeFieldStatusTypes statusField)
        {
            AiCodeFile = aiCodeFile;
            StatusField = statusField;
        }
    }
}
