/*
 * Declares an internal interface with the same three member signatures as ITextFontFileHandler,
 * yet C# treats the two as unrelated types.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapMainDevicesController;

namespace Synenia.Driver.TextFontFilesAlt
{
    internal interface ITextFontFileAdapter
    {
        List<IYapDataTextAndFont> ExtractTextAndFonts(IYapDataObjectFile p_objRow);
        void Read(Hashtable p_Hashtable, IYapDataObjectFile p_objRow);
        /// <summary>
        /// A class implementing only one of the two interfaces cannot be passed where the other is
        /// expected, despite the matching members.
        /// </summary>
        void Write(List<YapDigiAbstractFile> p_listFiles, IYapDataObjectFile p_objRow);
    }
}
