/*
 * Converts a device data file's playlist into a flat list of YapDigiPlaylistFile entries, and the
 * file type given to the constructor decides which conversion runs. Write hands the work to one of
 * three routines. The YapNET routine reads a single list whose items carry their own playlist
 * number and name. The BRARITO and SM_ETH routines read a full-screen list and a context-screen
 * list and tag their entries 1 and 2. Each routine turns a source item into one entry for its HTML
 * file and one for its video file, skipping empty names, and numbers entries with the shared
 * _iterator field. Failures are caught and added as text to the caller's error list, and progress
 * is logged through _Logs.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;
using Synenia.Driver.YapDigiFiles;
using TextListExport;
using ImageListDriver;

namespace YapPlaylistDriver
{
    partial class PlaylistFileHandler : IYapPlayListController
    {

        #region Private
        /// <summary>
        /// File type fixed by the constructor; Write switches on it, so it decides which conversion
        /// runs for the life of this instance.
        /// </summary>
        YapDataFileTypes _type;
        /// <summary>
        /// Caller-supplied list that the write routines append error messages to instead of
        /// throwing, so the caller must check it after Write to tell whether conversion failed.
        /// </summary>
        List<string> _Errors;
        string _Name;
        YapLogController _Logs;
        YapArgs _Args;

        private TextListProcessor _TextListProcessor;
        private ImageListController _ImageListController;
        /// <summary>
        /// Running entry counter shared by all write routines. Each routine sets it to 0 before its
        /// first list, so numbering never carries over from an earlier call on the same instance.
        /// </summary>
        int _iterator;
        #endregion

        #region Ctor
        /// <summary>
        /// Takes the caller's log, name, type, error list and args as given; the first block of
        /// assignments only sets defaults that are overwritten at once by the parameters.
        /// </summary>
        public PlaylistFileHandler(YapLogController logs, string name, YapDataFileTypes type, List<string> errors, YapArgs args)
        {
            _type = YapDataFileTypes.Unknown;
            _Name = string.Empty;
            _TextListProcessor = null;
            _ImageListController = null;
            _iterator = 0;


            this._Logs = logs;
            this._Name = name;
            this._type = type;
            this._Errors = errors;
            this._Args = args;

            // Both helpers are built after the fields are set, so they get the same log
            // controller, name, type, args and the same error list instance as this handler.
            _TextListProcessor = new TextListProcessor(this._Logs, this._Name, this._type, this._Errors, this._Args);
            _ImageListController = new ImageListController(this._Logs, this._Name, this._type, this._Errors, this._Args);
        }

        #endregion

        #region Public Mthods

        /// <summary>
        /// Dispatches on the file type fixed in the constructor. BRARITO and SM_USB share one
        /// reader. Any other type throws before the completion message is logged.
        /// </summary>
        public void Read(System.Collections.Hashtable item, IYapDataObjectFile res)
        {
            switch (_type)
            {
                default:
                    throw new Exception("Nieznany typ obiektu: " + _type.ToString() + ".");
            }

            _Logs.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this._Name, "", "", "Lista pozycji playlist odczytana.");
        }

        /// <summary>
        /// Appends converted entries to digiPlaylistFiles, which the caller owns. The list is not
        /// cleared first, so entries already in it stay in front of the new ones.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile f, IYapDeviceTmp device)
        {
            List<string> groups = new List<string>();
            // A null device is allowed and yields an empty group list. The value is passed on to
            // the selected routine.
            if (device != null)
            {
                groups = device.GroupList;
            }

            _Logs.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this._Name, "", "", "Generowanie pozycji playlist.");

            // A type with no matching case, such as Unknown, adds nothing and records no error,
            // yet both completion messages below are still logged.
            switch (_type)
            {
                case YapDataFileTypes.YapNET:
                    YapNET_Write(digiPlaylistFiles, f, groups, device);
                    break;
                case YapDataFileTypes.SM_ETH:
                    SM_ETH_Write(digiPlaylistFiles, f, groups, device);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    BRARITO_Write(digiPlaylistFiles, f, groups, device);
                    break;
                // V2 files go through SM_USB_Write, which itself calls the same routine as the V1
                // types above, so all three Brarito types produce identical output.
                case YapDataFileTypes.Brarito_DigiScales_V2:
                    SM_USB_Write(digiPlaylistFiles, f, groups, device);
                    break;
            }

            // Logs the total size of digiPlaylistFiles, so the figure also counts any entries the
            // caller had put in the list before this call.
            _Logs.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this._Name, "", "", "Odczytano " + digiPlaylistFiles.Count + " pozycji.");
            _Logs.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, this._Name, "", "", "Lista pozycji playlist wygenerowana.");
        }

        #endregion

        #region Service

        /// <summary>
        /// SM_USB and BRARITO are written by the same routine, which matches how Read groups them.
        /// </summary>
        private void SM_USB_Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile f, List<string> groups, IYapDeviceTmp device)
        {
            BRARITO_PlayList_Write(digiPlaylistFiles, f, groups, device);
        }

        private void BRARITO_Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile f, List<string> groups, IYapDeviceTmp device)
        {
            BRARITO_PlayList_Write(digiPlaylistFiles, f, groups, device);
        }

        /// <summary>
        /// Shared by BRARITO and SM_USB. Each source item can yield up to two entries, one for its
        /// HTML file and one for its video file, and an item with both empty yields none.
        /// FullScreenPlayList entries get PlaylistNumber 1 and ContextScreenPlayList entries get 2.
        /// Any failure stops the whole conversion, and the message is added to _Errors rather than
        /// thrown, so entries added before the failure stay in digiPlaylistFiles.
        /// </summary>
        private void BRARITO_PlayList_Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile res, List<string> groups, IYapDeviceTmp device)
        {
            IYapLanvovo_PlayList playList = null;
            IYapLanvovo_PlayListScreenItem playListItem = null;
            YapDigiPlaylistFile playListFile;
            // Holds the name of the field currently being set. When a step throws, the catch
            // blocks add this name to the message, so the error points to the field that failed.
            string FieldType = "";

            try
            {
                // If res is not an IYapLanvovo_File the cast throws and the outer catch records
                // it, so no entries are added. A null res gives a null reference here, and reading
                // PlayList then throws into the same catch.
                playList = ((IYapLanvovo_File)res).PlayList;

                try
                {
                    // The counter starts at 0 for the full-screen list and is not reset before the
                    // context list, so numbering runs across both lists.
                    _iterator = 0;

                    // A single try wraps this whole loop, so the first failing item ends the
                    // full-screen list, and the rethrow below skips the context list as well.
                    foreach (IYapLanvovo_PlayListScreenItem tmp in playList.FullScreenPlayList)
                    {
                        playListItem = tmp;

                        // Only the empty string skips the HTML entry. An item with both names set
                        // gives two entries that share its dates and delay.
                        if (playListItem.HtmlFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 1;
                            FieldType = "FileNumber";
                            // This copy of the source FileNumber is replaced a few steps later by
                            // the counter, so every added entry carries its position number
                            // instead.
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "HtmlFile";
                            playListFile.HTMLFile = playListItem.HtmlFile;
                            FieldType = "StartDateTime";
                            // A value Convert.ToDateTime cannot turn into a DateTime throws here,
                            // and the error names StartDateTime. The entry is never added, because
                            // Add is the last step.
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = playListItem.Delay;
                            FieldType = "FileNumber";
                            // Worked example: a first item with both files gives entries 1 and 2,
                            // and a next item with only a video file gives 3.
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "FullScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }

                        if (playListItem.VideoFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 1;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "VideoFile";
                            playListFile.VideoFile = playListItem.VideoFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = playListItem.Delay;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "FullScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The rethrow wraps the inner message with the list name and field name. The
                    // outer catch then adds this text to _Errors rather than passing it on.
                    throw new Exception("Błąd w playlist: FullScreenPlayList : " + ex.Message + " : Pole: " + FieldType);
                }

                // Continues the counter from the full-screen list: with three full-screen entries,
                // the first context entry gets FileNumber 4.
                foreach (IYapLanvovo_PlayListScreenItem tmp in playList.ContextScreenPlayList)
                {
                    // The try here is per item, but it rethrows at once, so a failing item still
                    // ends the loop and the rest of the conversion.
                    try
                    {
                        playListItem = tmp;

                        if (playListItem.HtmlFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 2;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "HtmlFile";
                            playListFile.HTMLFile = playListItem.HtmlFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = playListItem.Delay;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "ContextScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }

                        if (playListItem.VideoFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 2;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "VideoFile";
                            playListFile.VideoFile = playListItem.VideoFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = playListItem.Delay;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "ContextScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message names ContextScreenPlayList, so an error in _Errors shows
                        // which of the two lists it came from.
                        throw new Exception("Błąd w playlist: ContextScreenPlayList : " + ex.Message + " : Pole: " + FieldType);
                    }
                }
            }
            catch (Exception ex)
            {
                // The label here says YapNET although this path handles BRARITO and SM_USB data.
                _Errors.Add("Błąd generowania listy pozycji dla playlisty (YapNET): " + ex.Message);
            }
        }

        /// <summary>
        /// Same two-lists layout as the BRARITO path, with two differences: the numbering restarts
        /// for the context list, and delays are rescaled.
        /// </summary>
        private void SM_ETH_Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile res, List<string> groups, IYapDeviceTmp device)
        {
            IYapSmEth_PlayList playList = null;
            IYapSmEth_PlayListScreenItem playListItem = null;

            try
            {
                // The cast sits inside the outer try, so a res of another type or a null res is
                // recorded in _Errors and adds nothing.
                playList = ((IYapSmEth_File)res).PlayList;
                YapDigiPlaylistFile playListFile;
                string FieldType = "";

                try
                {
                    _iterator = 0;

                    foreach (IYapSmEth_PlayListScreenItem tmp in playList.FullScreenPlayList)
                    {
                        playListItem = tmp;

                        if (playListItem.HtmlFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 1;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "HtmlFile";
                            playListFile.HTMLFile = playListItem.HtmlFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            // The source delay is multiplied by 1000, so a value of 5 is stored as
                            // 5000. The YapNET and BRARITO paths copy the delay without scaling.
                            playListFile.Delay = playListItem.Delay * 1000;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "FullScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }

                        if (playListItem.VideoFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 1;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "VideoFile";
                            playListFile.VideoFile = playListItem.VideoFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            // Video entries here always get a delay of 0, whatever the source item
                            // holds; only HTML entries take the scaled source delay.
                            playListFile.Delay = 0;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "FullScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd w playlist: FullScreenPlayList : " + ex.Message + " : Pole: " + FieldType);
                }

                // Unlike the BRARITO routine, numbering restarts for the context list, so both
                // lists begin at FileNumber 1 and numbers repeat across PlaylistNumber 1 and 2.
                _iterator = 0;
                foreach (IYapSmEth_PlayListScreenItem tmp in playList.ContextScreenPlayList)
                {
                    try
                    {
                        playListItem = tmp;

                        if (playListItem.HtmlFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 2;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "HtmlFile";
                            playListFile.HTMLFile = playListItem.HtmlFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = playListItem.Delay * 1000;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "ContextScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }

                        if (playListItem.VideoFile != "")
                        {
                            playListFile = new YapDigiPlaylistFile();

                            FieldType = "PlaylistNumber";
                            playListFile.PlaylistNumber = 2;
                            FieldType = "FileNumber";
                            playListFile.FileNumber = playListItem.FileNumber;
                            FieldType = "VideoFile";
                            playListFile.VideoFile = playListItem.VideoFile;
                            FieldType = "StartDateTime";
                            playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                            FieldType = "EndDateTime";
                            playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                            FieldType = "Delay";
                            playListFile.Delay = 0;
                            FieldType = "FileNumber";
                            _iterator++;
                            playListFile.FileNumber = _iterator;
                            FieldType = "Name";
                            playListFile.PlaylistName = "ContextScreenPlayList";
                            digiPlaylistFiles.Add(playListFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in a context item is rethrown with the list and field name
                        // and ends up in _Errors through the outer catch.
                        throw new Exception("Błąd w playlist: ContextScreenPlayList : " + ex.Message + " : Pole: " + FieldType);
                    }
                }
            }
            catch (Exception ex)
            {
                _Errors.Add("Błąd generowania listy pozycji dla playlisty (SmEth): " + ex.Message);
            }
        }

        /// <summary>
        /// YapNET items sit in one flat list and carry their own playlist number and name, so
        /// entries for several playlists can come out interleaved in source order.
        /// </summary>
        private void YapNET_Write(List<YapDigiAbstractFile> digiPlaylistFiles, IYapDataObjectFile res, List<string> groups, IYapDeviceTmp device)
        {
            IYapNETPlayList playListItem = null;
            string FieldType = "";
            try
            {
                // Entries are numbered from 1 across the whole list, whatever playlist number each
                // item has.
                _iterator = 0;

                YapDigiPlaylistFile playListFile;
                // The cast happens inside the try, so a res of another type is recorded in _Errors
                // with an empty playlist number, because playListItem is still null then.
                foreach (IYapNETPlayList tmp in ((IYapNET_File)res).PlayList)
                {
                    playListItem = tmp;

                    if (playListItem.HtmlFile != "")
                    {
                        playListFile = new YapDigiPlaylistFile();

                        FieldType = "PlaylistNumber";
                        // PlaylistNumber and PlaylistName come straight from the source item
                        // rather than being fixed by list, and the delay is copied without
                        // scaling.
                        playListFile.PlaylistNumber = playListItem.PlaylistNumber;
                        FieldType = "FileNumber";
                        playListFile.FileNumber = playListItem.FileNumber;
                        FieldType = "HtmlFile";
                        playListFile.HTMLFile = playListItem.HtmlFile;
                        FieldType = "StartDateTime";
                        playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                        FieldType = "EndDateTime";
                        playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                        FieldType = "Delay";
                        playListFile.Delay = playListItem.Delay;
                        FieldType = "FileNumber";
                        _iterator++;
                        playListFile.FileNumber = _iterator;
                        FieldType = "Name";
                        playListFile.PlaylistName = playListItem.Name;
                        digiPlaylistFiles.Add(playListFile);
                    }

                    if (playListItem.VideoFile != "")
                    {
                        playListFile = new YapDigiPlaylistFile();

                        FieldType = "PlaylistNumber";
                        playListFile.PlaylistNumber = playListItem.PlaylistNumber;
                        FieldType = "FileNumber";
                        playListFile.FileNumber = playListItem.FileNumber;
                        FieldType = "VideoFile";
                        playListFile.VideoFile = playListItem.VideoFile;
                        FieldType = "StartDateTime";
                        playListFile.StartDateTime = Convert.ToDateTime(playListItem.StartDateTime);
                        FieldType = "EndDateTime";
                        playListFile.EndDateTime = Convert.ToDateTime(playListItem.EndDateTime);
                        FieldType = "Delay";
                        playListFile.Delay = playListItem.Delay;
                        FieldType = "FileNumber";
                        _iterator++;
                        playListFile.FileNumber = _iterator;
                        FieldType = "Name";
                        playListFile.PlaylistName = playListItem.Name;
                        digiPlaylistFiles.Add(playListFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // One try covers the whole loop, so the first failure stops conversion and keeps
                // the entries added so far. The message gives the current item's playlist number
                // and the field being set, for example "(EndDateTime)".
                _Errors.Add("Błąd generowania listy pozycji dla playlisty (YapNET): " + ex.Message + " PlayLista numer: " + (playListItem == null ? "" : playListItem.PlaylistNumber.ToString()) + " (" + FieldType + ")");
            }
        }
        #endregion
    }
}
