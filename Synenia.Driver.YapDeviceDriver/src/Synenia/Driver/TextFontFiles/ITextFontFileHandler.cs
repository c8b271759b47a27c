/*
 * Declares an internal contract of three members, each taking one IYapDataObjectFile row, paired
 * with nothing, a Hashtable, or a list of YapDigiAbstractFile.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFiles
{
    internal interface ITextFontFileHandler
    {
        #region Методы
        List<IYapDataTextAndFont> ExtractTextAndFonts(IYapDataObjectFile p_objRow);
        void Read(Hashtable p_Hashtable, IYapDataObjectFile p_objRow);
        /// <summary>
        /// Read and Write return nothing, so implementations can deliver their results only through
        /// side effects.
        /// </summary>
        void Write(List<YapDigiAbstractFile> p_listFiles, IYapDataObjectFile p_objRow);
        #endregion
    }
}
