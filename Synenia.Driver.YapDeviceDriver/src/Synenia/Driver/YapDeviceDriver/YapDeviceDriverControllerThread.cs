/*
 * Runs one device's transfer on a worker thread. It either reads every record of one file type and
 * exports it, or writes the given records, optionally clearing the device first. Failed attempts
 * are retried with a pause between them. The outcome is then recorded in the shared error list,
 * the application log and the device log, and the device's progress control is updated through the
 * window thread. The finally block signals this index's done event and decrements the
 * running-thread counter, so code waiting on them learns this device has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Synenia.Driver.YapDeviceDriver
{
    public partial class YapDeviceDriverController
    {
        /// <summary>
        /// Wątek urządzenia: zapis danych do urządzenia (import) albo odczyt z urządzenia (eksport).
        /// Argumenty w kolejności z DataExportItem: urządzenie, indeks, typ pliku urządzenia, pasek
        /// postępu, rekordy, tryb, kontroler interfejsu danych (eksport), kasowanie (ClearData).
        /// </summary>
        private void _DataExportItemThread(object Parametry)
        {
            // The caller must pass an eight-element array in exactly this order. These casts run
            // before the try below, so a wrong layout throws here.
            object[] _Parametry = (object[])Parametry;
            IYapDeviceTmp _Dev = (IYapDeviceTmp)_Parametry[0];
            int _Index = (int)_Parametry[1];
            Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes _Funkcja = (Synenia.Driver.YapDevice.Enums.YapDeviceSupportedFileTypes)_Parametry[2];
            Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC _Pasek = (Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC)_Parametry[3];
            List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> _Dane = (List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>)_Parametry[4];
            Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes _Tryb = (Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes)_Parametry[5];
            Synenia.Driver.YapDataInterface.IYapDataInterfaceController _Zrodlo = _Parametry[6] as Synenia.Driver.YapDataInterface.IYapDataInterfaceController;
            bool _Kasowanie = (bool)_Parametry[7];

            int _BladId = 0;
            string _BladOpis = "";
            int _Ilosc = 0;

            try
            {
                UstawPasek(_Pasek, _Dev.Name + " (" + _Dev.Address + "): komunikacja.", 0);

                // There is no loop condition: the loop ends only by a break on success or when
                // retries run out. With KomunikacjaIloscPonowien set to 2, attempts 0, 1 and 2
                // run, three in all.
                for (int _Proba = 0; ; _Proba++)
                {
                    try
                    {
                        // The device object is fetched again on each attempt, and every Connect is
                        // matched by the Disconnect in the finally below.
                        Synenia.Driver.YapDevice.YapAbstractDevice _Urzadzenie = _Dev.YapDevice;
                        _Urzadzenie.Connect();
                        try
                        {
                            if (_Tryb == Synenia.Driver.YapDataInterface.Enums.YapDataActionTypes.Read)
                            {
                                List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> _Odczyt = _Urzadzenie.GetAllRecords(_Funkcja);
                                _Ilosc = _Odczyt.Count;
                                Hashtable _Tabela = new Hashtable();
                                _Tabela[_DataIn.Type] = _Odczyt;
                                // Other device threads append to the same _DataIn, so the append
                                // and the export are done together under one lock to keep them
                                // from interleaving.
                                lock (this)
                                {
                                    AppendToDataObj(_Tabela, _DataIn, _Dev);
                                    _Zrodlo.Eksport(_DataIn);
                                }
                            }
                            else
                            {
                                // Blank-text removal applies only when every record is a PLU file.
                                // An empty list also passes TrueForAll.
                                if (_Dev.DeleteBlankLine && _Dane.TrueForAll(r => r is Synenia.Driver.YapDigiFiles.YapDigiPLUFile))
                                {
                                    _Dane = UsunPusteTeksty(_Dane);
                                }
                                // Clearing runs before the send and even when the list is empty,
                                // so clearing with no records leaves the device emptied.
                                if (_Kasowanie)
                                {
                                    _Urzadzenie.DeleteAllRecords(_Funkcja);
                                }
                                if (_Dane.Count != 0)
                                {
                                    _Urzadzenie.SendAllRecords(_Dane);
                                }
                                // The count is taken after blank removal, so it matches what was
                                // sent.
                                _Ilosc = _Dane.Count;
                            }
                        }
                        finally
                        {
                            _Urzadzenie.Disconnect();
                        }

                        // A previous failed attempt may have set the error fields, so a later
                        // success must reset them.
                        _BladId = 0;
                        _BladOpis = "";
                        break;
                    }
                    catch (System.Exception Wyjatek)
                    {
                        _BladId = 1;
                        _BladOpis = Wyjatek.Message;
                        _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, this._AktualnaOperacja, _Dev.Address, _Dev.Name, "Błąd komunikacji (próba " + (_Proba + 1).ToString() + "): " + Wyjatek.Message);

                        // The log line above is written for every failed attempt, including the
                        // last one before giving up.
                        if (_Proba >= _Parameters.KomunikacjaIloscPonowien)
                        {
                            break;
                        }
                        Thread.Sleep(_Parameters.KomunikacjaCzasPrzerwyPrzyPonowieniu);
                    }
                }

                // Only a communication failure that outlasts all retries reaches the shared error
                // list. It is locked because device threads add to it concurrently.
                if (_BladId != 0)
                {
                    lock (_CommunicationGlobalErrorList)
                    {
                        _CommunicationGlobalErrorList.Add(_Dev.Name + " (" + _Dev.Address + "): " + _BladOpis);
                    }
                }

                // One device-log row is written per run, success or failure, carrying the record
                // count, the error and this device's index.
                _LogDB.LogUrzadzenieDodaj(DateTime.Now, _Dev.Address, _Dev.Name, this._AktualnaOperacja, (int)_Tryb, (int)_Funkcja,
                    (int)(_BladId == 0 ? EventLogEntryType.Information : EventLogEntryType.Error), _Ilosc, _BladId, _BladOpis, _Index);

                UstawPasek(_Pasek, _Dev.Name + " (" + _Dev.Address + "): " + (_BladId == 0 ? "zakończono, rekordów: " + _Ilosc.ToString() + "." : "błąd: " + _BladOpis), 100);
            }
            catch (System.Exception Wyjatek)
            {
                // An exception outside the retry loop is only logged: no error-list entry, no
                // device-log row and no final progress update.
                _Log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, this._AktualnaOperacja, _Dev.Address, _Dev.Name, Wyjatek.Message);
            }
            finally
            {
                // This runs even after a failure, so nothing waiting on this index's event is left
                // blocked.
                _ThreadPool_DoneEvents[_Index].Set();
                // Several device threads decrement this counter at once, hence the atomic
                // decrement.
                Interlocked.Decrement(ref _WatekiIlosc);
            }
        }

        /// <summary>
        /// Ustawienie paska postępu urządzenia z wątku urządzenia (przez wątek okna). LabelInfo
        /// ustawia pasek na Value kontrolki (tu zawsze 0 z 0..100), więc procent trafia wprost do
        /// progressBarProcess, po opisie.
        /// </summary>
        private void UstawPasek(Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel.YapProgressBarAndLabelUC Pasek, string Info, int Procent)
        {
            // BeginInvoke needs a live window handle, so a missing, disposed or not-yet-created
            // control just skips the update.
            if (Pasek == null || Pasek.IsDisposed || !Pasek.IsHandleCreated)
                return;

            // BeginInvoke queues the update on the window thread and returns at once, so the
            // device thread never waits for the UI.
            Pasek.BeginInvoke((MethodInvoker)delegate
            {
                Pasek.LabelInfo = Info;
                Pasek.progressBarProcess.Value = Procent;
            });
        }
    }
}
