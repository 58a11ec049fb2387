// Stand-in for Crosstales Bad Word Filter (Crosstales.BWF.Manager): tells whether a text holds a
// word of its list at the start of one of its words, case ignored.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Crosstales.BWF.Manager
{
    public static class BadWordManager
    {
        private static readonly string[] _words = { "fuck", "shit", "bitch", "cunt", "asshole", "bastard", "dick", "nigger", "whore", "slut" };

        public static bool Contains(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            return Regex.Split(text.ToLowerInvariant(), @"[^\p{L}\p{N}]+").Any(w => _words.Any(b => w.StartsWith(b, StringComparison.Ordinal)));
        }
    }
}
