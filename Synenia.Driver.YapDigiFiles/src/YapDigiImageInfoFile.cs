/*
 * Holds one image-information record: an image number that also serves as the record number, and
 * an image type. Assignments to the number, directly or through RecordNumber, must be 1 or more,
 * and Reset clears the record to number 0 and type Plu.
 */
using System;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// アイテム画像情報ファイルクラス
    /// </summary>
    [Serializable]
    public class YapDigiImageInfoFile : YapDigiAbstractFile
    {
        #region メンバ変数
        int imageNumber;
        YapImageTypes type;
#endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public YapDigiImageInfoFile()
        {
            Reset();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiImageInfoFile(int recordNumber,
                                    bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// レコード番号
        /// 画像番号の簡略プロパティ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get { return ImageNumber; }
            // Writing the record number goes through ImageNumber, so values below 1 throw.
            protected set { ImageNumber = value; }
        }

        /// <summary>
        /// 画像番号
        /// LocalAlpha3 - 画像番号
        /// </summary>
        public int ImageNumber
        {
            get { return imageNumber; }
            set
            {
                // The lower bound is 1, stricter than the department record's 0: both 0 and -5
                // throw and leave the stored number unchanged.
                if (value > 0)
                {
                    imageNumber = value;
                }
                else
                {
                    // Reports the class name, the record number as it was before the rejected
                    // value, and the field name.
                    throw new Exceptions.YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "ImageNumber");
                }
            }
        }

        /// <summary>
        /// 画像属性
        /// LocalAlpha3 - 画像種別
        /// </summary>
        public YapImageTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion
        #region メソッド

        /// <summary>
        /// すべてのフィールドのクリア
        /// </summary>
        public override void Reset()
        {
            // Written to the field because the ImageNumber setter would throw for 0.
            imageNumber = 0;
            type = YapImageTypes.Plu;
        }
        #endregion
    } // class YapDigiImageInfoFile
} // namespace Synenia.Driver.YapDigiFiles
