/*
 * Starts the device-driver process: it reads the data type and the retry settings from
 * configuration, passes them to a driver controller and runs the controller for that data type.
 * The YapNET, SM_ETH and PelroRo_V1 modes first claim one machine-wide named mutex, which limits
 * them to a single running process, and then jump into the shared execute branch. The Brarito
 * modes skip the mutex and stay alive in a message loop after Execute returns. Any exception
 * reaches one handler that logs it. The finally block releases the mutex only when no exception
 * was caught.
 */
using Synenia.Driver.YapDeviceDriver;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapLog;
using System;
using System.Windows.Forms;
using System.Threading;
using Synenia.YapTools;
using System.Diagnostics;
using System.Configuration;
using Properties = Synenia.Driver.YapNetDriverApp.Properties;

namespace YapNetDriverApp
{
    static class Program
    {
        [MTAThread]
        static void Main(string[] args)
        {
            // Makes the next read of appSettings come from the configuration file on disk rather
            // than from values already cached.
            ConfigurationManager.RefreshSection("appSettings");
            Synenia.YapTools.LogWyjatek.YapLogWyjatekKontroler.LogWyjatek();
            
            Mutex mutex = null;
            bool createdNew = false;
            bool errorMessageShowed = false;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Properties.Settings.Default.DebugMode)
            {
                Debugger.Launch();
            }

            YapDeviceDriverController yapDriverController;
            YapLogController logKontroler = new YapLogController();
            // Starts at the enum's default value so the finally block can switch on it even when
            // reading the setting throws.
            YapDataFileTypes dataType = default(YapDataFileTypes);

            YapArgs yapArgs;
            yapArgs = new YapArgs();
            try
            {
                // Casting an int to an enum never fails, so a number with no matching member
                // reaches the default case below, which throws and is logged.
                dataType = (YapDataFileTypes)Properties.Settings.Default.DataType;
                yapArgs.DaneTyp = dataType.ToString();
                yapArgs.ARGS = args;
                yapArgs.KomunikacjaCzasPrzerwyPrzyPonowieniu = Properties.Settings.Default.ErrorTimeSleep;
                yapArgs.KomunikacjaIloscPonowien = Properties.Settings.Default.ErrorRenewalCount;
                yapArgs.KomunikacjaKolejkaStatus = Properties.Settings.Default.ScaleQueueDataStatus;
                yapArgs.IloscDanychDoWyslaniaLogowac = false;

                yapDriverController = new YapDeviceDriverController(yapArgs);

                switch (dataType)
                {
                    case YapDataFileTypes.YapNET:
                        // All three cases use the same name, so a running process in any of these
                        // modes blocks the others. createdNew is false when the name already
                        // exists, and the throw stops this process.
                        mutex = new Mutex(false, @"Global\" + "YapSM_ETH", out createdNew);
                        if (!createdNew)
                            throw new Exception("Wielokrotne uruchomienie aplikacji.");
                        // Takes ownership of the mutex; ReleaseMutex in the finally block requires
                        // that this thread owns it.
                        mutex.WaitOne();
                        // C# has no implicit fall-through, so goto case jumps into the shared
                        // execute branch.
                        goto case YapDataFileTypes.Brarito_DigiScales_V1;
                    case YapDataFileTypes.SM_ETH:
                        mutex = new Mutex(false, @"Global\" + "YapSM_ETH", out createdNew);
                        if (!createdNew)
                            throw new Exception("Wielokrotne uruchomienie aplikacji.");
                        mutex.WaitOne();
                        goto case YapDataFileTypes.Brarito_DigiScales_V1;
                    case YapDataFileTypes.PelroRo_V1:
                        mutex = new Mutex(false, @"Global\" + "YapSM_ETH", out createdNew);
                        if (!createdNew)
                            throw new Exception("Wielokrotne uruchomienie aplikacji.");
                        mutex.WaitOne();
                        goto case YapDataFileTypes.Brarito_DigiScales_V1;
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                        {
                            bool showErrorMessage = Properties.Settings.Default.VisualInterface;
                            yapDriverController.Execute(dataType, showErrorMessage);
                            // The Brarito folder watcher runs on a timer: keep the process alive.
                            if (dataType != YapDataFileTypes.YapNET && dataType != YapDataFileTypes.SM_ETH && dataType != YapDataFileTypes.PelroRo_V1)
                                Application.Run();
                            // With bool operands the single & gives the same result as &&, but it
                            // evaluates both sides.
                            if (Properties.Settings.Default.DebugMode & Debugger.IsAttached)
                                Console.ReadKey();
                            break;
                        }
                    default:
                        throw new Exception("Błąd: nieznany typ danych: " + dataType.ToString());
                }
            }
            catch (Exception ex)
            {
                // Marks the run as failed, so the finally block skips the mutex release.
                errorMessageShowed = true;
                string errorMessage = "";

                errorMessage += "Błąd: " + ex.Message + Environment.NewLine;
                // Adds the inner exception's message on its own line, so a wrapped cause also
                // reaches the log.
                if (ex.InnerException != null)
                {
                    errorMessage += ex.InnerException.Message + Environment.NewLine;
                }
                errorMessage += "Nacisnij ESC to koniec. ";

                // Only the entry type, the current time and the assembled message carry content;
                // the other three arguments are empty strings.
                logKontroler.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", errorMessage);

                // In debug mode the message is also written to the console, and the process waits
                // for a key before it ends.
                if (Properties.Settings.Default.DebugMode)
                {
                    Console.Write(errorMessage);
                    Console.ReadKey();
                }
            }
            finally
            {
                if (!errorMessageShowed)
                {
                    // Only the three mutex modes release here, and they reach this point only
                    // after WaitOne succeeded. The Brarito modes never create a mutex, so the
                    // default case does nothing.
                    switch (dataType)
                    {
                        case YapDataFileTypes.YapNET:
                            mutex.ReleaseMutex();
                            break;
                        case YapDataFileTypes.SM_ETH:
                            mutex.ReleaseMutex();
                            break;
                        case YapDataFileTypes.PelroRo_V1:
                            mutex.ReleaseMutex();
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
