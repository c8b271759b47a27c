namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
  /// <summary>
  /// No validation attribute enforces the ranges below. The limit for Display depends on Scroll:
  /// with Scroll 2, Display allows 0 to 9, so 15 is rejected.
  /// </summary>
  public class DataUpdateScrollText
  {
    /// <summary>
    /// The message group to print
    /// </summary>
    /// <value>1-99</value>
    public int MessageGroup { get; set; }

    /// <summary>
    /// The message to print
    /// </summary>
    /// <value>1-99</value>
    public int Message { get; set; }

    /// <summary>
    /// Scroll or no scroll
    /// </summary>
    /// <value>0 = No Scroll, 1 = Right Scroll, 2 = Left Scroll, 3 = Continuous Right Scroll, 4 = Continuous Left Scroll</value>
    public int Scroll { get; set; }

    /// <summary>
    /// Repetitions
    /// </summary>
    /// <value>00-99 (when no scroll) | 00-09 (when scroll)</value>
    public int Display { get; set; }

    /// <summary>
    /// Scroll speed
    /// </summary>
    /// <value>0-7 (0 = fast, 7 = slow)</value>
    public int Speed { get; set; }

  }
}
