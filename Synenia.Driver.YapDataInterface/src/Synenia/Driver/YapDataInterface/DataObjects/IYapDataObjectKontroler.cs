/*
 * Controller contract that holds a data object and a file path string. It exposes export, import,
 * report generation from IYapLogStatus entries, object creation from an untyped argument, and a
 * device online check.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;


namespace Synenia.Driver.YapDataInterface.DataObjects
{
    public interface IYapDataObjectKontroler
    {
        IYapDataObjectFile DaneObiekt { get; set; }
        string DanePlik { get; set; }

        void Export();
        void Importuj();
        void RaportGeneruj(List<IYapLogStatus> Dane);
        object GenerujObiekt(object Typ);
        void DeviceOnLineCheck();
    }
}
