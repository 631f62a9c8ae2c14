/*
 * Turns any list of values into a path of the form "api/v0/v1/…" and escapes free text so that it
 * fits in one path segment. It also holds the server version string that sign-in requests send and
 * compare against.
 */
namespace Taxi.DataTransfer
{
    using System;
    using System.Linq;

    public class Helper
    {
        public const string testPhoneNumber = "0123456789";
        public const string serverVersion   = "4";
        /// <summary>
        /// Exact ordinal comparison with "4"; null or "4.0" give false.
        /// </summary>
        public static bool isMatchingServerVersion(string version)
        {
            return version == serverVersion;
        }

        public static string ToSpecialCodeData(string raw)
        {
            // Null or empty input becomes "-", so a slot never collapses into "//" and later
            // segments keep their positions.
            if (raw == null || raw == "") return "-";
            // None of the replacement tokens contain a character that is replaced later, so the
            // order of the calls cannot double-escape anything. For example, "a/b+c" becomes
            // "a-Sl-b-pl-c".
            return raw.Replace("/", "-Sl-")
                      .Replace("\\", "-bSl-")
                      .Replace("+", "-pl-")
                      .Replace("*", "-st-")
                      .Replace("?", "-qi-")
                      .Replace(">", "-mo-")
                      .Replace("<", "-lo-")
                      .Replace("#", "-sh-")
                      .Replace("%", "-pc-")
                      .Replace("&", "-an-")
                      .Replace(":", "-co-")
                      .Replace("[", "-pk1-")
                      .Replace("]", "-pk2-");
        }  
      
        /// <summary>
        /// For 3 parameters the loop yields "api/{0}/{1}/{2}"; for 0 it yields just "api".
        /// </summary>
        private static string GetFormat(int numberOfParam)
        {
            String url = "api";
            for (int i = 0; i < numberOfParam; i++)
                url += string.Concat("/{", i, "}");
            return url;
        }

        public static string GetRequest(params object[] parameters)
        {
            // The format has exactly one placeholder per argument, so every value fills one
            // segment using its ToString text; braces inside a value are copied as they are.
            return string.Format(GetFormat(parameters.Length), parameters);
        }
    }
}
