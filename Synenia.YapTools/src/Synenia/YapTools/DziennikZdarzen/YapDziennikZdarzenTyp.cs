namespace Synenia.YapTools.DziennikZdarzen
{
  /// <summary>
  /// Typ dziennika zdarzeń. Aplikacja i LimitZdarzen to dziennik Windows (ten sam kontroler).
  /// </summary>
  public enum YapDziennikZdarzenTyp
  {
    Brak,
    Windows,
    Aplikacja = Windows,
    LimitZdarzen = Windows
  }
}
