/*
 * Keeps fixed string values and a list of language codes, all reachable without creating an
 * instance.
 */
using System.Collections.Generic;

namespace TorlaNix
{
    public class Constants
    {
        public const string DefaultShelf = "DefaultShelf";
        public const string ItemsWithNoLocation = "Неподредени";
        public const string UpdaterExeName = "ValriTro.exe";
        /// <summary>
        /// A mutable static list, so any change made through it is seen by every caller.
        /// </summary>
        public static List<string> Languages = new List<string> { "BG", "ENG", "DEU", "RON", "FRA", "SUR", "GRE", "TUR" };
    }
}
