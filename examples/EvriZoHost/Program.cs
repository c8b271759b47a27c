using System;
using System.IO;

namespace EvriZoHost
{
    /// <summary>
    /// Does what the point-of-sale program does through COM: makes one EvriZo object, calls one
    /// operation, and shows the int status with the texts the out parameters bring back.
    ///   EvriZoHost version
    ///   EvriZoHost time HOST[:PORT]
    ///   EvriZoHost payback|kex|gservice REQUEST.xml
    ///   EvriZoHost mail FROM TO SERVER USER PASSWORD SUBJECT BODY
    ///   EvriZoHost sftp HOST[:PORT] USER PASSWORD FINGERPRINT REMOTE_FOLDER FILE
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            _COMSeldeTec.EvriZo evrizo = new _COMSeldeTec.EvriZo();
            string job = args.Length > 0 ? args[0] : "";
            int res;
            string output = "", error = "";
            switch (job)
            {
                case "version":
                    Console.WriteLine(evrizo.WersjaBiblioteki());
                    return 0;
                case "time":
                    DateTime czas;
                    string inner;
                    res = evrizo.SynchronizujCzas2(args[1], out czas, out error, out inner);
                    output = czas.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    break;
                case "payback":
                    res = evrizo.Payback_WykonajMetode(File.ReadAllText(args[1]), out output, out error);
                    break;
                case "kex":
                    res = evrizo.Kex_WS_WykonajMetode(File.ReadAllText(args[1]), out output, out error);
                    break;
                case "gservice":
                    res = evrizo.GService_WS_WykonajMetode(File.ReadAllText(args[1]), out output, out error);
                    break;
                case "mail":
                    res = evrizo.SendMail(args[1], args[2], args[7], args[6], args[3], args[4], args[5], out error);
                    break;
                case "sftp":
                    res = evrizo.SFTP_PrzeslijPlik(args[1], args[2], args[3], args[4], args[5], args[6], out output);
                    break;
                default:
                    Console.Error.WriteLine("usage: EvriZoHost version | time HOST[:PORT] | payback|kex|gservice REQUEST.xml | mail FROM TO SERVER USER PASSWORD SUBJECT BODY | sftp HOST[:PORT] USER PASSWORD FINGERPRINT REMOTE_FOLDER FILE");
                    return 2;
            }
            Console.WriteLine("status: " + res);
            if (output != "") Console.WriteLine(output);
            if (error != "") Console.Error.WriteLine(error);
            return res == 0 ? 0 : 1;
        }
    }
}
