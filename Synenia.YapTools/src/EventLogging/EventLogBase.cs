/*
 * Extends System.Diagnostics.EventLog as a shared base for log writers: the name given at
 * construction is stored once and read back through DziennikZdarzenNazwa.
 */
namespace EventLogging
{
  /// <summary>
  /// EventLogBase
  /// </summary>
  internal abstract class EventLogBase : System.Diagnostics.EventLog, Synenia.YapTools.DziennikZdarzen.IYapDziennikZdarzenKontroler
  {
    string logName;
    /// <summary>
    /// EventLogBase
    /// </summary>
    internal EventLogBase(string name)
    {
      logName = "";
      logName = name;
    }

    /// <summary>
    /// DziennikZdarzenNazwa
    /// </summary>
    public string DziennikZdarzenNazwa
    {
      get {
        return logName;
      }
    }

    /// <summary>
    /// Each subclass must supply the writing for the error, information and warning entry kinds.
    /// </summary>
    public abstract void DodajBlad(string p0);
    public abstract void DodajInformacje(string p0);
    public abstract void DodajUwage(string p0);
  }
}
