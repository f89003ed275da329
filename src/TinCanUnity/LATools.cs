using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace TinCanUnity
{
    /// <summary>
    /// Learning analytics helpers.
    /// </summary>
    public static class LATools
    {
        /// <summary>
        /// The mailto IRI made from a player's name, or null for no name.
        /// </summary>
        public static string NameToMail(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            StringBuilder local = new StringBuilder();
            foreach (char c in name)
                local.Append(char.IsAsciiLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_');
            return "mailto:" + local + "@calvoto.games-studio.example";
        }

        /// <summary>
        /// ISO 8601 duration, e.g. PT1M30.5S.
        /// </summary>
        public static string TimeSpanToISO8601(TimeSpan duration)
        {
            return XmlConvert.ToString(duration);
        }

        /// <summary>
        /// HMAC-SHA256 of the value with the key, in lower-case hex.
        /// </summary>
        public static string HashSHA256(string value, string key)
        {
            byte[] hash = HMACSHA256.HashData(Encoding.UTF8.GetBytes(key ?? ""), Encoding.UTF8.GetBytes(value ?? ""));
            return Convert.ToHexStringLower(hash);
        }
    }
}
