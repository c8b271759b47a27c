/*
 * Contract for writing error, information and warning entries to a named event log.
 */
namespace Synenia.YapTools.DziennikZdarzen
{
  /// <summary>
  /// IYapDziennikZdarzenKontroler
  /// </summary>
  public interface IYapDziennikZdarzenKontroler
  {
    void DodajBlad(string Tekst);
    void DodajInformacje(string Tekst);
    void DodajUwage(string Tekst);
    string DziennikZdarzenNazwa { get; }
  }
}
