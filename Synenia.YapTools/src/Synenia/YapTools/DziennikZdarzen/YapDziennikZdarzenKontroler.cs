/*
 * Picks a log backend from the requested type and forwards every write and the name lookup to it.
 * Brak leaves no backend, so all calls do nothing and the name reads as null. Windows builds a
 * Windows event log under the given name, and any other type throws at construction.
 */
using System;

namespace Synenia.YapTools.DziennikZdarzen
{
  /// <summary>
  /// YapDziennikZdarzenKontroler
  /// </summary>
  public class YapDziennikZdarzenKontroler : IYapDziennikZdarzenKontroler
  {
    IYapDziennikZdarzenKontroler controller;

    /// <summary>
    /// YapDziennikZdarzenKontroler
    /// </summary>
    public YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp DziennikZdarzen, string Nazwa)
    {
      controller = null;
      switch (DziennikZdarzen)
      {
        case YapDziennikZdarzenTyp.Brak:
          break;
        case YapDziennikZdarzenTyp.Windows:
          // Nazwa is passed on unchanged and becomes the name the backend reports through
          // DziennikZdarzenNazwa.
          controller = new WindowsLogging.WindowsEventLog(Nazwa);
          break;
        default:
          // Throwing here means no controller object is ever built for an unhandled type.
          throw new Exception("Nie obsługiwany typ dziennik zdarzeń.");
      }
    }

    /// <summary>
    /// DodajBlad
    /// </summary>
    public void DodajBlad(string Tekst)
    {
      controller?.DodajBlad(Tekst);
    }

    /// <summary>
    /// DodajInformacje
    /// </summary>
    public void DodajInformacje(string Tekst)
    {
      controller?.DodajInformacje(Tekst);
    }

    /// <summary>
    /// DodajUwage
    /// </summary>
    public void DodajUwage(string Tekst)
    {
      controller?.DodajUwage(Tekst);
    }

    /// <summary>
    /// DziennikZdarzenNazwa
    /// </summary>
    public string DziennikZdarzenNazwa
    {
      get {
        return controller?.DziennikZdarzenNazwa;
      }
    }
  }
}
