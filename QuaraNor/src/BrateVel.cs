/*
 * Gives a point-of-sale program one object that opens a link to a payment bridge and hands out
 * per-application objects. The link goes through the native PBWrapper library, or through the TCP
 * CreekInterface when the configuration names a creek endpoint. Callers construct it, call
 * Initialization (which may load or fetch certificates), and only then call Synchronize or create
 * apps; the initialized flag guards each of these. Native progress callbacks are forwarded to the
 * ProccessInfo event, and Dispose closes whichever transport was chosen. Small shared types sit
 * alongside: a report descriptor, a yes/no dialog base and a web-service exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using QuaraNor.Payment;
using QuaraNor.Coupons;
using QuaraNor.Loyalty;
using QuaraNor.EVoucher;
using QuaraNor.Management;
using QuaraNor.Fleet;
using QuaraNor.Gift;
using System.Net;

namespace QuaraNor
{
    /// <summary>
    /// Describes one report kind of an application; ToString prints the three fields one per line
    /// with padded labels, for example "report_id      3".
    /// </summary>
    public struct REPORT_TYPE_ITEM
    {
        public POS_APPS application;
        public int report_id;
        public string report_name;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("application    {0}\nreport_id      {1}\nreport_name    {2}\n", application, report_id, report_name);
            return sb.ToString();
        }
    }

    public class BrateVel : IDisposable
    {
        /// <summary>
        /// Lowest accepted native bridge version is 2.5: PosBridgeInitialization rejects 2.4 or 1.9
        /// and accepts 2.5 or 3.0.
        /// </summary>
        private const Int32 MIN_MAJOR_VERSION = 2;
        private const Int32 MIN_MINOR_VERSION = 5;

        /// <summary>
        /// Keeps the managed delegate referenced as long as this object lives, because native code
        /// holds only the raw function pointer in internal_ProccessInfo_ptr, which the garbage
        /// collector does not track.
        /// </summary>
        private PBWrapper.FnAppsProcessInfo ProccessInfo_static_pointer;
        private IntPtr internal_ProccessInfo_ptr;
        /// <summary>
        /// Set only at the end of a successful Initialization and cleared by Dispose; Synchronize
        /// and every Create*App method throw while it is false.
        /// </summary>
        private bool initialized = false;

        public string tid { get; private set; }

        private Int32? internal_operator_code = null;
        /// <summary>
        /// Null means no operator; a set value must lie in 0..9999 inclusive, so 9999 is stored
        /// while 10000 or -1 throws ArgumentException.
        /// </summary>
        public Int32? operator_code
        {
            get { return internal_operator_code; }
            set
            {
                if(value.HasValue && (value.Value < 0 || value.Value > 9999))
                    throw new ArgumentException("Wartość musi zawierać się w przedziale 0-9999");
                internal_operator_code = value;
            }
        }


        private CreekInterface creek_if = null;

        internal SelbeNex cert_mgr { get; private set; }
        internal ConfigurationBatch config { get; private set; }

        /// <summary>
        /// Whether pb_creek_endpoint is set decides the transport for the whole object: with it,
        /// calls go through CreekInterface; without it, creek_if stays null and the native
        /// PBWrapper path is used.
        /// </summary>
        public BrateVel()
        {
            config = new ConfigurationBatch();
            if(config.pb_creek_endpoint != null)
                creek_if = new CreekInterface();
        }

        public BrateVel( ConfigurationBatch config ) 
        {
            this.config = config;
            if(config.pb_creek_endpoint != null)
                creek_if = new CreekInterface();
        }

        public void ImportCerticateFromFile( string filename, string password  ) 
        {
            SelbeNex.ImportFromFile(filename, password, config.files_path);
        }

        /// <summary>
        /// Needs an initialized object because Synchronize and CreateManagementApp check the flag;
        /// if the download or load fails, Dispose closes the transport and clears the flag before
        /// the exception is rethrown, so the caller must initialize again.
        /// </summary>
        public void ImportCertificateFromServer()
        {
            if( config.ws_disable )
                throw new Exception("Konfiguracja nie pozwala na pobranie certyfikatów z serwera");

            Synchronize();
            try {
                cert_mgr.ImportFromServer(CreateManagementApp(), config);
                cert_mgr.Load();
            } catch {
                Dispose();
                throw;
            }
        }

        public void Initialization( string tid, Int32? operator_code = null )
        {
            Initialization(tid, null, operator_code);
        }

        /// <summary>
        /// The flag is cleared first so a failed call leaves the object unusable; operator_code is
        /// checked by its setter and may throw before any connection is made. remote_ip may be null
        /// and is used only to build the native connection parameters.
        /// </summary>
        public void Initialization( string tid, IPAddress remote_ip, Int32? operator_code = null )
        {
            this.initialized = false;
            this.operator_code = operator_code;
            if( creek_if == null )
                PosBridgeInitialization(config.files_path, config.GetPbConfigWithRemoteIp(remote_ip), tid, config.pb_transmission_timeout, config.pb_log_to_file, 7); // zakładamy 7 dni
            else
                creek_if.Connect(config.pb_creek_endpoint, config.pb_transmission_timeout );

            if( !config.ws_disable )
            {
                // Certificates are handled only when web services are enabled; a local Load is
                // tried first, and the server is contacted only if that throws.
                cert_mgr = new SelbeNex(tid, config.files_path);

                try {
                    cert_mgr.Load();
                } catch {
                    try {
                        // Raised temporarily because ImportCertificateFromServer goes through
                        // Synchronize and CreateManagementApp, which both throw while the flag is
                        // false; on failure it is lowered again before rethrowing. On the creek
                        // path CreateManagementApp always throws, so this import fails there.
                        this.initialized = true;
                        ImportCertificateFromServer();
                    } catch {
                        this.initialized = false;
                        throw;
                    }
                }
            }
            
            this.initialized = true;
        }

        /// <summary>
        /// Checks that the link is alive. The native path calls PBWrapper.Synchronize; the creek
        /// path sends a connection test for application 0 and ignores the returned tid. Any result
        /// other than POS_RC__OK becomes a PosBridgeException.
        /// </summary>
        public void Synchronize()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            UInt32 result = (UInt32)POS__RESULT_CODE.POS_RC__UNIMPLEMENTED;
            if( creek_if == null )
                result = PBWrapper.Synchronize();
            else
            {
                string tid = string.Empty;
                result = creek_if.ConnectionTest(0, ref tid);
            }

            if( result != (UInt32)POS__RESULT_CODE.POS_RC__OK )
                throw new PosBridgeException(result, "Synchronize");
        }

        /// <summary>
        /// The flag is cleared before closing, so no new apps can be created even if Close then
        /// throws; on the native path POS_RC__UNIMPLEMENTED from Close is accepted like OK.
        /// </summary>
        public void Dispose()
        {
            this.initialized = false;

            if( creek_if == null )
            {
                uint res = PBWrapper.Close();
                if (res != (UInt32)POS__RESULT_CODE.POS_RC__OK && res != (UInt32)POS__RESULT_CODE.POS_RC__UNIMPLEMENTED)
                    throw new PosBridgeException(res, "Close");
            } else {
                creek_if.Close();
            }
        }

        /// <summary>
        /// Payment, like Gift, is offered only on the native path and is refused when the creek
        /// transport is in use.
        /// </summary>
        public IAppPayment CreatePaymentApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            if( creek_if != null )
                throw new Exception("Konfiguracja nie pozwala na użycie PaymentApp");

            return new AppPosPayment( this );
        }

        public IAppCoupons CreateCouponsApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            // Coupons, loyalty and e-voucher apps each need their own web-service address and web
            // services enabled; none of them checks the transport.
            if(config.app_coupon_ws_address != null && !config.ws_disable)
                return new AppWsCoupons(this);
            else
                throw new Exception("Konfiguracja nie pozwala na użycie CouponsApp");
        }

        public IAppLoyalty CreateLoyaltyApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            if(config.app_loyalty_ws_address != null && !config.ws_disable)
                return new AppWsLoyalty(this);
            else
                throw new Exception("Konfiguracja nie pozwala na użycie LoyaltyApp");
        }

        public IAppEVoucher CreateEVoucherApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            if(config.app_evoucher_ws_address != null && !config.ws_disable)
                return new AppWsEVoucher(this);
            else
                throw new Exception("Konfiguracja nie pozwala na użycie EVoucherApp");
        }

        public IAppManagement CreateManagementApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            // Management is the only app that needs both the native path and web services;
            // Initialization depends on it when certificates must be fetched.
            if(creek_if != null)
                throw new Exception("Konfiguracja nie pozwala na użycie ManagementApp (creek)");
            if(config.app_main_ws_address != null && !config.ws_disable)
                return new AppPosManagement(this);
            else
                throw new Exception("Konfiguracja nie pozwala na użycie ManagementApp");
        }

        public IAppFleet CreateFleetApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            // Fleet is allowed on either transport; creek_if is passed by reference and is null on
            // the native path.
            return new AppPosFleet(this, ref creek_if);
        }

        public IAppGift CreateGiftApp()
        {
            if( !this.initialized )
                throw new Exception("Biblioteka niezainicjowana!");

            if( creek_if != null )
                throw new Exception("Konfiguracja nie pozwala na użycie GiftApp");

            return new AppPosGift( this );
        }

        #region bridge_library_methods_declarations

        /// <summary>
        /// Raised with the application, a phase number and its text; ThrowInternalError uses phase
        /// -1 for errors.
        /// </summary>
        public event FnAppsProcessInfo ProccessInfo;

        private void PosBridgeInitialization( string storage_path, string connection_params, string tid, int transmission_timeout, bool loging_to_file, int report_data_cleaning_depth )
        {
            ushort ver_major = 0;
            ushort ver_minor = 0;
            ushort ver_build = 0;
            ushort ver_revision = 0;

            PBWrapper.GetPosBridgeVersion(ref ver_major, ref ver_minor, ref ver_build, ref ver_revision);
            if(ver_major < MIN_MAJOR_VERSION || (ver_major == MIN_MAJOR_VERSION && ver_minor < MIN_MINOR_VERSION))
                throw new Exception(String.Format("Nieobsługiwana wersja bibliotek. Minimalna wersja to {0}.{1}.0.1", MIN_MAJOR_VERSION, MIN_MINOR_VERSION));

            // tid is stored before native initialization, so it holds the requested id even when
            // initialization then fails.
            this.tid = tid;
            internal_ProccessInfo_ptr = Marshal.GetFunctionPointerForDelegate( ProccessInfo_static_pointer = internal_ProccessInfoFn );
            // loging_to_file is passed as 1 or 0, and the timeout and cleaning depth are cast to
            // uint.
            UInt32 result = PBWrapper.Initialization(storage_path, connection_params, tid, internal_ProccessInfo_ptr, (uint)transmission_timeout, loging_to_file ? 1 : 0, (uint)report_data_cleaning_depth);

            if(result != (UInt32)POS__RESULT_CODE.POS_RC__OK)
                throw new PosBridgeException(result, "Initialization");
        }

        /// <summary>
        /// Runs when native code reports progress; the app number goes through EnumCast, so an
        /// undefined value throws inside this callback instead of being forwarded.
        /// </summary>
        private void internal_ProccessInfoFn( UInt32 app, UInt32 phase_id, String phase_description)
        {
            if(ProccessInfo != null)
                ProccessInfo(EnumCast<POS_APPS>((int)app), (int)phase_id, phase_description);
        }

        /// <summary>
        /// Reports rather than throws: e reaches ProccessInfo subscribers as phase -1, with a
        /// prefix naming a POS bridge, web-service bridge or other error. Nothing happens when
        /// there are no subscribers.
        /// </summary>
        internal void ThrowInternalError(POS_APPS app, Exception e)
        {
            if (ProccessInfo != null)
            {
                string error_type_name = string.Empty;

                if (e is PosBridgeException)
                    error_type_name = "Błąd proxy POS: ";
                else if (e is WsBridgeException)
                    error_type_name = "Błąd proxy WS: ";
                else
                    error_type_name = "Błąd proxy: ";

                ProccessInfo(EnumCast<POS_APPS>((int)app), -1, error_type_name + e.Message);
            }
        }

        /// <summary>
        /// Accepts only values defined in T, so 99 for an enum without such a member throws; the
        /// object detour unboxes the int into T, which works when T is backed by int.
        /// </summary>
        internal static T EnumCast<T>(Int32 val)
        {
            if (!Enum.IsDefined(typeof(T), val))
                throw new Exception(String.Format("Nieprawidłowa wartość [{0}] przy próbie rzutowania na typ [{1}]", val, typeof(T).Name));
            return (T)(object)val;
        }
        
        #endregion bridge_library_methods_declarations
    }

    /// <summary>
    /// Base for terminal questions that await a yes/no answer within decision_timeout; subclasses
    /// define SendAnswer, and Cancel and Confirm send ANS__NO and ANS__YES through it.
    /// </summary>
    public abstract class ADecisionDialog
    {
        protected uint dialog_id { get; private set; }
        public int decision_timeout { get; private set; }

        protected ADecisionDialog(uint dialog_id, int decision_timeout)
        {
            this.dialog_id = dialog_id;
            this.decision_timeout = decision_timeout;
        }

        protected abstract void SendAnswer( int answer, params object[] parameters );

        public virtual void Cancel()
        {
            SendAnswer( (int)PBWrapper.ANSWER.ANS__NO);
        }

        public virtual void Confirm()
        {
            SendAnswer( (int)PBWrapper.ANSWER.ANS__YES );
        }
    }

    /// <summary>
    /// Message returns only the formatted remote text: code 500 with "timeout" gives "(500) :
    /// timeout".
    /// </summary>
    public class WsBridgeException : Exception
    {
        string remote_error;

        internal WsBridgeException( int response_code, string remote_error )
        {
            this.remote_error = string.Format("({0}) : {1}", response_code, remote_error);
        }

        public override string Message
        {
            get
            {
                return remote_error;
            }
        }
    }
}
