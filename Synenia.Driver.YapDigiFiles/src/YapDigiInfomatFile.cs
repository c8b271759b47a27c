/*
 * Holds one Infomat record: a positive number that also serves as the record number, a
 * YapDigiDeviceString name, an optional IP address with a port, and the playlist-switching,
 * second-screen, status, playlist-file and display settings. Number, Name, IpAddress and Port
 * check what they are given and reject bad values with YapDigiFileInvalidFieldValueException
 * carrying the class name, the current record number and the field name; the remaining settings
 * store any value. The address is kept as a parsed IPAddress and exposed as a string, so text
 * reaches the field only after parsing succeeds. Reset writes the checked fields directly and the
 * others through their properties.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// インフォマットファイルクラス
    /// </summary>
    [
        Serializable
    ]
    public class YapDigiInfomatFile : YapDigiAbstractFile
    {
        #region メンバー変数

        /// <summary>
        /// Backing field for Number and, through the RecordNumber override, for the record number.
        /// </summary>
        int number;
        /// <summary>
        /// Reset and the Name setter keep this non-null; the two-argument constructor stores its
        /// name argument without that check.
        /// </summary>
        YapDigiDeviceString name;
        /// <summary>
        /// Null means no address; IpAddress then reads as an empty string.
        /// </summary>
        IPAddress ipAddress;
        /// <summary>
        /// The Port setter keeps this within 0 to 65535; Reset writes 0 directly.
        /// </summary>
        int port;

        /// <summary>
        /// プレイリスト自動切替フラグ
        /// 0 : 自動切替しない
        /// 1 : 時間で切り替わる
        /// 2 : 商品が登録されていたら切り替わる
        /// 3 : カウンター商品切替え
        /// 11 : 時間で切り替わる（商品が登録されていない場合は表示しない）
        /// 12 : 商品が登録されていたら切り替わる（商品が登録されていない場合は表示しない）
        /// 13 : カウンター商品切替え（商品が登録されていない場合は表示しない）
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int playlistManual;

        /// <summary>
        /// 稼働状況
        /// 0 : 設置
        /// 1 : 稼働
        /// 2 : セルフ
        /// 9 : 停止
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        YapInfomatStatusTypes status;

        /// <summary>
        /// プレイリストファイル状態
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        YapInfomatFileStatusTypes fileStatus;

        /// <summary>
        /// プレイリスト状態
        /// 1 : 起動中
        /// 2 : 作成中
        /// 3 : 更新中
        /// 4 : 更新完了
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        YapInfomatPlaylistStatusTypes playlistStatus;

        /// <summary>
        /// プラン表示方法
        /// 1 : インフォマット本体画面に表示
        /// 2 : 外部、ありがとう画面に表示
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        YapInfomatDisplayTypes displayType;

        /// <summary>
        /// プレイリスト自動切替フラグ
        /// 0 : 自動切替しない
        /// 1 : 時間で切り替わる
        /// 2 : 商品が登録されていたら切り替わる
        /// 3 : カウンター商品切替え
        /// 11 : 時間で切り替わる（商品が登録されていない場合は表示しない）
        /// 12 : 商品が登録されていたら切り替わる（商品が登録されていない場合は表示しない）
        /// 13 : カウンター商品切替え（商品が登録されていない場合は表示しない）
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int playlistAuto;

        /// <summary>
        /// ２画面有効フラグ
        /// 0 : 無効
        /// 1 : 有効
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int secondPlaylist;
        #endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public YapDigiInfomatFile()
        {
            // Starts from the cleared state set by Reset; the other constructors do not call Reset
            // themselves.
            Reset();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiInfomatFile(int recordNumber,
                                  bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiInfomatFile(int recordNumber,
                                  bool flagForDeleting,
                                  bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="infomatNumber"></param>
        /// <param name="infomatName"></param>
        public YapDigiInfomatFile(int infomatNumber, YapDigiDeviceString infomatName)
        {
            // Both fields are written directly, so neither the Number check (above 0) nor the Name
            // null check runs on these arguments.
            number = infomatNumber;
            name = infomatName;
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// レコード番号
        /// インフォマット番号の簡略プロパティ
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            // Reading the record number returns the Infomat number.
            get { return Number; }
            // Writing the record number goes through Number, so values below 1 throw.
            protected set { Number = value; }
        }

        /// <summary>
        /// インフォマット番号
        /// </summary>
        public int Number
        {
            get { return number; }
            set
            {
                // 1 is the smallest accepted number; 0 and negatives throw, and the stored number
                // stays as it was.
                if (value > 0)
                {
                    number = value;
                }
                else
                {
                    // RecordNumber reads the unchanged field, so the exception reports the
                    // previous number.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "Number");
                }
            }
        }

        /// <summary>
        /// インフォマット名
        /// </summary>
        public YapDigiDeviceString Name
        {
            get { return name; }
            set
            {
                // Only null is rejected; an empty YapDigiDeviceString is accepted, and Reset
                // itself stores one.
                if (value != null)
                {
                    name = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "Name");
                }
            }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress
        {
            // Formats the stored IPAddress back to text, so the string read may differ in form
            // from the one written (IPv6 text comes back in its standard form); a missing address
            // reads as an empty string rather than null.
            get { return( ipAddress == null ) ? string.Empty : ipAddress.ToString(); }
            set
            {
                try
                {
                    // Null or empty input is skipped without clearing anything, so any stored
                    // address stays; the empty string read from a cleared record therefore writes
                    // back without effect.
                    if( !string.IsNullOrEmpty( value ) )
                    {
                        // IPAddress.Parse accepts IPv4 and IPv6 text; the field is replaced only
                        // when parsing succeeds.
                        ipAddress = IPAddress.Parse( value );
                    }
                }
                catch( Exception )
                {
                    // Any parse failure, such as text that is not an address, is rethrown as the
                    // field-value exception naming IpAddress, and the old address is kept.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "IpAddress");
                }
            }
        }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port
        {
            get { return port; }
            set
            {
                // Accepts 0 through 65535 inclusive, the range of a TCP/UDP port number: 65535 is
                // stored, while 65536 or -1 throws.
                if (value > -1 && value < 65536)
                {
                    port = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "Port");
                }
            }
        }
        
        /// <summary>
        /// プレイリスト自動切替フラグ
        /// 0 : 自動切替しない
        /// 1 : 時間で切り替わる
        /// 2 : 商品が登録されていたら切り替わる
        /// 3 : カウンター商品切替え
        /// 11 : 時間で切り替わる（商品が登録されていない場合は表示しない）
        /// 12 : 商品が登録されていたら切り替わる（商品が登録されていない場合は表示しない）
        /// 13 : カウンター商品切替え（商品が登録されていない場合は表示しない）
        /// </summary>
        public int PlaylistManual
        {
            // Stores any int; nothing checks it against the listed switching codes.
            get { return playlistManual; }
            set { playlistManual = value; }
        }

        /// <summary>
        /// 稼働状況
        /// 0 : 設置
        /// 1 : 稼働
        /// 2 : セルフ
        /// 9 : 停止
        /// </summary>
        public YapInfomatStatusTypes Status
        {
            // This enum setter and the ones below accept any value, including values outside the
            // named members, because no check is made.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// プレイリストファイル状態
        /// </summary>
        public YapInfomatFileStatusTypes FileStatus
        {
            get { return fileStatus; }
            set { fileStatus = value; }
        }

        /// <summary>
        /// プレイリスト状態
        /// 1 : 起動中
        /// 2 : 作成中
        /// 3 : 更新中
        /// 4 : 更新完了
        /// </summary>
        public YapInfomatPlaylistStatusTypes PlaylistStatus
        {
            get { return playlistStatus; }
            set { playlistStatus = value; }
        }

        /// <summary>
        /// プラン表示方法
        /// 1 : インフォマット本体画面に表示
        /// 2 : 外部、ありがとう画面に表示
        /// </summary>
        public YapInfomatDisplayTypes DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        /// <summary>
        /// プレイリスト自動切替フラグ
        /// 0 : 自動切替しない
        /// 1 : 時間で切り替わる
        /// 2 : 商品が登録されていたら切り替わる
        /// 3 : カウンター商品切替え
        /// 11 : 時間で切り替わる（商品が登録されていない場合は表示しない）
        /// 12 : 商品が登録されていたら切り替わる（商品が登録されていない場合は表示しない）
        /// 13 : カウンター商品切替え（商品が登録されていない場合は表示しない）
        /// </summary>
        public int PlaylistAuto
        {
            // Like PlaylistManual, this stores any int without checking the listed codes.
            get { return playlistAuto; }
            set { playlistAuto = value; }
        }

        /// <summary>
        /// ２画面有効フラグ
        /// 0 : 無効
        /// 1 : 有効
        /// </summary>
        public int SecondPlaylist
        {
            // Any int is stored; values other than 0 and 1 are not rejected.
            get { return secondPlaylist; }
            set { secondPlaylist = value; }
        }

        #endregion
        #region メソッド

        /// <summary>
        /// すべてのフィールドのクリア
        /// </summary>
        public override void Reset()
        {
            // Number is written to the field because the Number setter would throw for 0.
            number = 0;
            // A new empty name object, so Name reads non-null after Reset.
            name = new YapDigiDeviceString();
            // Clears the address, which the IpAddress setter cannot do because it ignores empty
            // input.
            ipAddress = null;
            port = 0;
            // The remaining settings go through their properties, which store values without
            // checks, so this has the same effect as writing the fields.
            PlaylistManual = 0;
            PlaylistAuto = 0;
            SecondPlaylist = 0;
            DisplayType = YapInfomatDisplayTypes.Internal;
            FileStatus = YapInfomatFileStatusTypes.NeedUpdate;
            PlaylistStatus = YapInfomatPlaylistStatusTypes.NeedUpdate;
            Status = YapInfomatStatusTypes.Enable;
        }
        #endregion
    } // class YapDigiInfomatFile
} // namespace Synenia.Driver.YapDigiFiles
