/*
 * Converts between numbered picture files and the image lists held by data objects, in the
 * direction and variant chosen by the file type given at construction. Reading takes the image
 * files stored under the Image key of a Hashtable and wraps each one into an image item. It then
 * stores those items as the ImageList of the target data object. Writing walks the PLU or preset
 * key records of a data object and checks that each referenced picture exists on disk. Each
 * picture is loaded as a 1-bit bitmap and appended as a numbered image file to the caller's list.
 * Problems found while generating are appended to the shared error list instead of being thrown,
 * while unknown file types and the FTP variants throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

//Bazowe wymagania do dzialania biblioteki sterownika urzadzenia
using Synenia.License; 
using Synenia.YapLog;
using Synenia.YapTools;

//Importuj standardowy interfejs bibliotek DeviceDriver
using Synenia.Driver.YapMainDevicesController;  
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

using System.Drawing;
using System.Drawing.Imaging;

using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
//Importuj każdy DataObject, który wykorzystuje sterownik
//To promuje takie API: YapDataInterface.DataObjects.YapNET.IYapNET_File
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

namespace ImageListDriver
{
    /// <summary>
    /// Keeps no state between calls apart from the constructor arguments, so one instance can serve
    /// repeated Read and Write calls for the same file type.
    /// </summary>
    internal class ImageListController : IYapImageController
    {
        /// <summary>
        /// Fixed for the controller's lifetime; it alone decides which branch Read and Write take.
        /// </summary>
        private YapDataFileTypes fileType;
        /// <summary>
        /// Owned by the caller; generation failures end up here as text, so after Write the caller
        /// must check this list to learn whether generation succeeded.
        /// </summary>
        private List<string> errors;
        private string logSource = string.Empty;
        private YapLogController logController;
        /// <summary>
        /// Handed to the data interface controller that ReadAll uses as a factory for image items.
        /// </summary>
        private YapArgs args;

        /// <summary>
        /// Stores the references as given, so entries added to errors are visible through the
        /// caller's own list.
        /// </summary>
        public ImageListController(YapLogController logController, string logSource, YapDataFileTypes fileType, List<string> errors, YapArgs args)
        {
            this.logController = logController;
            this.logSource = logSource;
            this.fileType = fileType;
            this.errors = errors;
            this.args = args;
        }

    //Metody do przetwarzania danych wejściowych
    //Konwersja plików obrazków na elementy listy obrazków (zwraca Hashtable).
        public Hashtable ReadAll(Hashtable data) 
        {
            // Returns an empty Hashtable when the Image key is absent, because the loop then runs
            // over an empty list.
            Hashtable source = data;
            Hashtable result = new Hashtable();
            List<IYapNETImageItem> imageItems = new List<IYapNETImageItem>();

            //Pobierz atrybuty zwiaząne z odczytem z pliku/folderu
            List<YapDigiAbstractFile> files = new List<YapDigiAbstractFile>();
            if (source.ContainsKey(YapDataTypes.Image))
            {
                // The stored value must be exactly a List of YapDigiAbstractFile, otherwise this
                // cast throws.
                files = (List<YapDigiAbstractFile>)source[YapDataTypes.Image];
            }

            //Przygotuj wszystkie instancje obiektow do przetwarzania danych
            YapDigiImageFile imageFile = null;
            IYapNETImageItem imageItem = null;
            // Created once per call and reused for every item in the loop below.
            IYapDataInterfaceController dataInterface = new YapDataInterfaceController(this.args);

            //Przetwarzaj wszystkie dane
            foreach (YapDigiAbstractFile file in files)
            {
                //Instancja obiektu
                imageItem = (IYapNETImageItem)dataInterface.DataControler.GenerujObiekt(YapNETObjectTypes.ImageItem);
                //Pobierz instancje obiektu
                imageFile = (YapDigiImageFile)file;
                // The item is keyed by its image number, so a file numbered 5 becomes the entry 5
                // → item; every element must be a YapDigiImageFile or the cast above throws.
                imageItem.Numer = imageFile.ImageNumber;
                imageItem.Obraz = imageFile.ImageData;
                // Hashtable.Add throws ArgumentException when two files carry the same number,
                // which aborts the whole read.
                result.Add(imageItem.Numer, imageItem);
            }

            return result;
        }

    //Odczyt listy obrazków do obiektu danych
        public void Read(Hashtable data, IYapDataObjectFile dataFile) 
        {
            Hashtable source = data;
            IYapDataObjectFile target = dataFile;
            // Both Brarito incremental types share the same image list reading as the YapNET
            // folder type; YapNET FTP reading always throws.
            switch (this.fileType)
            {
                case YapDataFileTypes.YapNET:
                    ReadYapNetFolder(source, target);
                    break;
                case YapDataFileTypes.SM_ETH:
                    ReadYapNetFtp(source, target);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    ReadBrarito(source, target);
                    break;
                default:
                    // The success log entry below is written only when a branch returns without
                    // throwing.
                    throw new Exception("Nieznany typ obiektu: " + this.fileType.ToString() + ".");
            }

            //Wymuś zapisanie zdarzenia w logu 
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logSource,
                "", "", "Lista obrazków odczytana.");
        }//Read

    //Generowanie listy obrazków z obiektu danych
        public void Write(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile) 
        {
            List<YapDigiAbstractFile> target = files;
            IYapDataObjectFile source = dataFile;

            //Wymuś zapisanie zdarzenia w logu 
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logSource,
                "", "", "Generowanie listy obrazków.");

            // YapNET FTP and Brarito FTP writing always throw. Brarito NFS and the YapNET folder
            // type share the same generator.
            switch (this.fileType)
            {
                // GenerateImageList catches its own errors, so both log entries after the switch
                // are still written, and the logged count includes any files that were in the list
                // before the call.
                case YapDataFileTypes.YapNET:
                    GenerateImageList(target, source);
                    break;
                case YapDataFileTypes.SM_ETH:
                    WriteYapNetFtp(target, source);
                    break;
                case YapDataFileTypes.Brarito_DigiScales_V1:
                    WriteBraritoFtp(target, source);
                    break;
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    WriteBraritoNfs(target, source);
                    break;
                default:
                    // Thrown before any generation, so the caller's list is left untouched.
                    throw new Exception("Nieznany typ danych: " + this.fileType.ToString());
            }//switch

            //Wymuś zapisanie zdarzenia w logu 
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logSource,
                "", "", "Odczytano " + target.Count + " obrazków.");

            //Wymuś zapisanie zdarzenia w logu 
            this.logController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this.logSource,
                "", "", "Lista obrazków wygenerowana.");

        }//Write


        private void ReadBrarito(Hashtable data, IYapDataObjectFile dataFile)
        {
            Hashtable source = data;
            IYapDataObjectFile target = dataFile;

            // Brarito data goes through the same path as YapNET, so the target must still
            // implement IYapNET_File.
            ReadImageList(source, target);

        }

        private void ReadYapNetFtp(Hashtable data, IYapDataObjectFile dataFile)
        {
            Hashtable source = data;
            IYapDataObjectFile target = dataFile;
            // Throws on every call regardless of input.
            throw new Exception("Odczyt nie jest osługiwany");
        }

        private void ReadImageList(Hashtable data, IYapDataObjectFile dataFile)
        {
            Hashtable source = data;
            IYapDataObjectFile target = dataFile;
            // Builds the whole Hashtable first; a duplicate image number throws here before the
            // target is changed.
            Hashtable images = ReadAll(source);
            List<IYapNETImageItem> imageList = new List<IYapNETImageItem>();
            // Hashtable enumeration order is unspecified, so the resulting list is not ordered by
            // image number.
            foreach (IYapNETImageItem imageItem in images.Values)
            {
                imageList.Add(imageItem);
            }
            ((IYapNET_File)target).ImageList = imageList;
        }

        private void ReadYapNetFolder(Hashtable data, IYapDataObjectFile dataFile)
        {
            Hashtable source = data;
            IYapDataObjectFile target = dataFile;
            // Same behaviour as ReadBrarito, kept as a separate entry point for the YapNET type.
            ReadImageList(source, target);
        }

        private void WriteBraritoFtp(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
        {
            List<YapDigiAbstractFile> target = files;
            IYapDataObjectFile source = dataFile;
            // Throws on every call, so nothing is added to the list.
            throw new Exception("Obsługa obrazów nie jest obsługiwana.");
        }

        private void WriteBraritoNfs(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
        {
            List<YapDigiAbstractFile> target = files;
            IYapDataObjectFile source = dataFile;
            // Brarito NFS output is produced by the same generator as the YapNET folder type.
            GenerateImageList(target, source);
        }

        private void WriteYapNetFtp(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
        {
            List<YapDigiAbstractFile> target = files;
            IYapDataObjectFile source = dataFile;
            throw new Exception("Obsługa obrazów nie jest obsługiwana.");
        }

        private void GenerateImageList(List<YapDigiAbstractFile> files, IYapDataObjectFile dataFile)
        {
            List<YapDigiAbstractFile> target = files;
            IYapDataObjectFile source = dataFile;

            object currentItem = null;

            // Any exception in either branch stops generation at the failing record and becomes
            // one entry in errors. Files appended to the target before that point stay in it.
            try
            {
                switch (source.Type)
                {
                    // PLUs contribute two kinds of pictures. One is a per-PLU PC scale picture
                    // numbered by the PLU number. The other is up to ten shared pictures numbered
                    // by their own Numer, collected first so each number is emitted once.
                    case YapDataTypes.PLU:
                        Hashtable images;
                        images = new Hashtable();

                        //Przetwarzaj wszystkie dane
                        foreach (IYapNETPlu plu in ((IYapNET_File)source).PluList)
                        {
                            //Plu obrazek
                            currentItem = plu;
                            // An empty value or "none" means the PLU has no PC scale picture; a
                            // null value fails File.Exists and is reported as a missing file.
                            if (plu.ImagePCScale != "" && plu.ImagePCScale != "none")
                            {
                                if (!System.IO.File.Exists(plu.ImagePCScale))
                                {
                                    throw new Exception("Brak pliku z obrazkiem: " + plu.ImagePCScale);
                                }
                                //Pobierz dane z rekordu pluimges
                                target.Add(CreateImageFile(plu.Plu.ToString(), plu.ImagePCScale));
                            }
                            // Exactly ten slots are read; a slot with number 0 or below is treated
                            // as empty.
                            for (int i = 0; i < 10; i++)
                            {
                                int imageNumber = plu.Image[i].Numer;
                                if (imageNumber > 0)
                                {
                                    // Existence is checked before the duplicate test, so even a
                                    // path that will be ignored must exist.
                                    if (!System.IO.File.Exists(plu.Image[i].Image))
                                    {
                                        throw new Exception("Brak pliku z obrazkiem: " + plu.Image[i].Image);
                                    }
                                    // The first path seen for a number wins. If two PLUs both use
                                    // image 7 with different paths, the first PLU's path is kept.
                                    if (!images.ContainsKey(plu.Image[i].Numer.ToString()))
                                    {
                                        images.Add(plu.Image[i].Numer.ToString(), plu.Image[i].Image);
                                    }
                                }//if image[i]>0
                            }//For i
                        }//foreach plu

                        //Przenies dane obrazków do danych
                        foreach (DictionaryEntry image in images)
                        {
                            // Shared pictures are appended after all per-PLU pictures, in
                            // unspecified Hashtable order.
                            target.Add(CreateImageFile(image.Key.ToString(), image.Value.ToString()));
                        }//foreach obrazki
                        break;
                    // Only YapNET and the two Brarito interfaces supply keys; any other interface
                    // leaves the list empty, so nothing is added and no error is recorded.
                    case YapDataTypes.PresetKeys:
                        //var: PresetKeyList - pobierz PresetKeyList
                        List<IYapNETPresetKey> presetKeys;
                        presetKeys = new List<IYapNETPresetKey>();

                        //Sprawdz ktory typ danych jest obslugiwany
                        if (source.DaneInterface == YapDataFileTypes.YapNET)
                        {
                            presetKeys = ((IYapNET_File)source).PresetKeyList;
                        }
                        else if (source.DaneInterface == YapDataFileTypes.Brarito_DigiScales_V1 ||
                                source.DaneInterface == YapDataFileTypes.Brarito_InScalesInSklad_V1)
                        {
                            presetKeys = ((IYapLanvovo_File)source).PresetKeyList;
                        }

                        //Przetwarzaj wszystkie dane
                        foreach (IYapNETPresetKey presetKey in presetKeys)
                        {
                            currentItem = presetKey;

                            // Re-wraps only the message, so the error entry reads "...: Blad:
                            // <message>" and the first failing key ends the loop.
                            try
                            {
                                if (presetKey.ImageFile != "")
                                {
                                    if (!System.IO.File.Exists(presetKey.ImageFile))
                                    {
                                        throw new Exception("Brak pliku z obrazkiem: " + presetKey.ImageFile);
                                    }

                                    int imageNumber = -1;
                                    // Non-PLU keys are moved into a separate number range so they
                                    // do not clash with PLU-key numbers.
                                    if (presetKey.PresetStatus != Synenia.Driver.YapDigiFiles.Enums.YapPresetStatusTypes.PLUKey)
                                    {
                                        // A switch of "12" on a non-PLU key gives 1000012;
                                        // int.Parse throws FormatException on non-numeric text,
                                        // which is reported through the catch.
                                        imageNumber = 1000000 + int.Parse(presetKey.PresetKeySwitch);
                                    }
                                    else
                                    {
                                        // PLU keys use the switch number directly, e.g. "12" gives
                                        // 12.
                                        imageNumber = int.Parse(presetKey.PresetKeySwitch);
                                    }
                                    target.Add(CreateImageFile(imageNumber.ToString(), presetKey.ImageFile));
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Blad: " + ex.Message);
                            }
                        }//foreach klawisz PC
                        break;
                    default:
                        throw new Exception("Nieznany typ danych dla generowania listy obrazków: " + source.Type);
                }//switch typ
            }//try
            catch (Exception ex)
            {
                // Includes the data type so the caller can tell which record kind failed.
                errors.Add("Błąd generowania listy obrazków (" + source.Type.ToString() + "): " + ex.Message);
            }
        }

        /// <summary>
        /// The picture is decoded before the number is parsed, so a bad number fails only after the
        /// file has been read.
        /// </summary>
        private YapDigiImageFile CreateImageFile(string number, string path)
        {
            string imagePath = path;
            string imageNumber = number;
            YapDigiImageFile imageFile = new YapDigiImageFile();
            //Pobierz dane obrazka PC
            // The image file keeps a copy of the bitmap, not the instance returned by the loader.
            // int.Parse below throws if the number text is not an integer, which the caller's
            // catch turns into an error entry.
            using (Bitmap bitmap = LoadMonochromeBitmap(imagePath))
                imageFile.ImageData = (Bitmap)bitmap.Clone();
            // Parsed from text; for PLU images this round-trips the number that was formatted by
            // the caller.
            imageFile.ImageNumber = int.Parse(imageNumber);
            return imageFile;
        }

        /// <summary>
        /// Bitmap(path) keeps the file open until disposed, and the using block disposes the
        /// original on return. The caller owns the returned monochrome bitmap and must dispose it,
        /// which CreateImageFile does.
        /// </summary>
        private Bitmap LoadMonochromeBitmap(string path)
        {
            using (Bitmap original = new Bitmap(path))
            {
                // The rectangle spans the whole image, so nothing is cropped; only the pixel
                // format changes, to one bit per pixel.
                Bitmap monochrome = original.Clone(new Rectangle(0, 0, original.Width, original.Height), PixelFormat.Format1bppIndexed);

                return monochrome;
            }
        }
    }//class
}//ns
