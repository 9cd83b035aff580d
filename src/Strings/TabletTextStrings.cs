/*
 * Replaces two default strings, the timer label and the ticker text, with entries from a language
 * table. The timer field reads the key TimerText rather than a key matching its own name.
 */
using System.Collections.Generic;

namespace Strings
{
    public class TabletTextStrings
    {
        private const string _timeRemaining = "TimerText";
        private const string _tickerTapeText = "TickerTapeText";

        public static string TimeRemaining = "TIME REMAINING";
        public static string TickerTapeText = "LotsoText";

        public static void ImportText(Dictionary<string, string> languageDictionary)
        {
            TimeRemaining = languageDictionary[_timeRemaining];
            TickerTapeText = languageDictionary[_tickerTapeText];
        }
    }
}
