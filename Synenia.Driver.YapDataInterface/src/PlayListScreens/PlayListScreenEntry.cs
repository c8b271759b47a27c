/*
 * Implements IYapSmEth_PlayListScreenItem as a mutable record for one screen entry: an HTML file,
 * a video file, a file number, a delay, and a start and end time. Properties store and return
 * values unchanged. Nothing checks that the end follows the start or that any value lies in a
 * range, so only the constructor's defaults shape a fresh entry.
 */
using System;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace PlayListScreens
{
    internal class PlayListScreenEntry : IYapSmEth_PlayListScreenItem
    {
        private DateTime _EndDateTime;
        private int _FileNumber;
        private string _HtmlFile;
        private DateTime _StartDateTime;
        private string _VideoFile;
        private int _Delay;

        /// <summary>
        /// Fresh entries start with both times at DateTime.MinValue, both file names empty,
        /// FileNumber at -1 rather than 0, and Delay at 1000.
        /// </summary>
        public PlayListScreenEntry()
        {
            _EndDateTime = DateTime.MinValue;
            _FileNumber = -1;
            _HtmlFile = "";
            _StartDateTime = DateTime.MinValue;
            _VideoFile = "";
            _Delay = 1000;
        }

        public int Delay
        {
            get
            {
                return _Delay;
            }
            set
            {
                _Delay = value;
            }
        }

        public string VideoFile
        {
            get
            {
                return _VideoFile;
            }
            set
            {
                _VideoFile = value;
            }
        }

        public DateTime StartDateTime
        {
            get
            {
                return _StartDateTime;
            }
            set
            {
                _StartDateTime = value;
            }
        }

        public string HtmlFile
        {
            get
            {
                return _HtmlFile;
            }
            set
            {
                _HtmlFile = value;
            }
        }

        public int FileNumber
        {
            get
            {
                return _FileNumber;
            }
            set
            {
                _FileNumber = value;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return _EndDateTime;
            }
            set
            {
                _EndDateTime = value;
            }
        }
    }
}
