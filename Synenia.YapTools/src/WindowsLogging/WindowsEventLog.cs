using System.Diagnostics;

using EventLogging;
using Synenia.YapTools.SystemWindows;

namespace WindowsLogging
{
  /// <summary>
  /// WindowsEventLog
  /// </summary>
  internal class WindowsEventLog : EventLogBase
  {
    internal WindowsEventLog(string name) : base(name)
    {
    }

    /// <summary>
    /// This runs before every write, so the source check is repeated on each call.
    /// </summary>
    void EnsureSource()
    {
      // create the event source if it does not exist
      // a la http://stackoverflow.com/questions/1020697/c-sharp-net-eventlog-issue

      bool sourceExists = EventLog.SourceExists(DziennikZdarzenNazwa, ".");
      if (!sourceExists)
      {
        CreateLog();
      }

      // The source is assigned even right after creating it, so the write that follows can still
      // go through.
      Source = DziennikZdarzenNazwa;
    }

    /// <summary>
    /// Create new event log
    /// </summary>
    void CreateLog()
    {
      // Source and log share one name, giving each source its own log.
      EventSourceCreationData scd = new EventSourceCreationData(DziennikZdarzenNazwa, DziennikZdarzenNazwa);
      scd.MachineName = ".";
      // Creating a source needs administrator rights; without them this throws and no entry is
      // written.
      EventLog.CreateEventSource(scd);
      // Sizing, clearing and the restart below are Windows event log steps; other systems stop here.
      if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT) return;

      // używany do KONFIGURACJI w/w źródła wydarzeń
      EventLog elog = new EventLog();
      elog.Source = DziennikZdarzenNazwa;
  

      // UWAGA
      // Every event logging change must also force a restart or at least close \ reopen of the event logging stream
      // otherwise it will not take effect right away.
      // UWAGA


      // ustawiam VELIKOSC maksymalna dla logow
      elog.MaximumKilobytes = 1024 * 10;

      // Once the log reaches its 10240 KB limit, the oldest entries are overwritten, with no
      // minimum retention in days.
      elog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);


      // usuwam starą zawartość logów
      elog.Clear();

      // restart naszego PC po dodaniu nowego źródła wydarzeń
      YapSystemWindowsRestartKontroler.Restart(30, "Utworzono nowy dziennik zdarzeń. Konieczne jest uruchomienie ponownie komputera.");
    }

    /// <summary>
    /// Delete event log
    /// </summary>
    void DeleteLog()
    {
      EventLog.Delete(DziennikZdarzenNazwa);
    }

    public override void DodajBlad(string t)
    {
      EnsureSource();

      WriteEntry(t, EventLogEntryType.Error);
    }

    public override void DodajInformacje(string t)
    {
      EnsureSource();

      WriteEntry(t, EventLogEntryType.Information);
    }

    public override void DodajUwage(string t)
    {
      EnsureSource();

      WriteEntry(t, EventLogEntryType.Warning);
    }

  }
}
