/*
 * Contract of a controller that holds one current data package with its file and format, moves
 * data in and out through import and export, and reads parameters.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Façade over the format controllers (YapNET, SM_ETH, Brarito, PelroRo).
    /// </summary>
    public interface IYapDataInterfaceController
    {
        IYapDataObjectFile Dane { get; set; }
        string DanePlik { get; set; }
        Enums.YapDataFileTypes DaneTyp { get; set; }
        IYapDataObjectKontroler DataControler { get; }
        void Eksport(IYapDataObjectFile Dane);
        object GenerujObiekt(object Typ);
        void Import();
        void LogStatusGeneruj(List<IYapLogStatus> Dane);
        /// <summary>
        /// C# requires every implementation to assign both out lists before it returns, whatever
        /// data type it reports.
        /// </summary>
        Enums.YapDataTypes ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia);
        void DeviceOnLineCheck();
    }
}
