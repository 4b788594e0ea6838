using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Parsing of the strings found in tables and guide data.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// "2#3#5" split on "#" gives [2, 3, 5]; empty parts are skipped, an empty string gives
        /// an empty list.
        /// </summary>
        public static List<int> String2ListInt(string str, string separator)
        {
            List<int> result = new List<int>();
            foreach (string part in Split(str, separator))
            {
                result.Add(int.Parse(part, CultureInfo.InvariantCulture));
            }
            return result;
        }

        public static List<string> String2ListString(string str, string separator)
        {
            return new List<string>(Split(str, separator));
        }

        public static float String2Float(string str)
        {
            return float.Parse(str.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "true" or "false" (any case); anything else throws.
        /// </summary>
        public static bool String2Bool(string str)
        {
            return bool.Parse(str.Trim());
        }

        /// <summary>
        /// "x|y|z" split on '|'; missing parts are 0.
        /// </summary>
        public static Vector3 String2Vector3(string str, char separator)
        {
            string[] parts = str.Split(separator);
            float x = parts.Length > 0 ? String2Float(parts[0]) : 0f;
            float y = parts.Length > 1 ? String2Float(parts[1]) : 0f;
            float z = parts.Length > 2 ? String2Float(parts[2]) : 0f;
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// "a450bf" (rrggbb, or rrggbbaa; a leading '#' is allowed) to a Color.
        /// </summary>
        public static Color String2ColorHex(string hex)
        {
            hex = hex.Trim().TrimStart('#');
            float r = HexByte(hex, 0);
            float g = HexByte(hex, 2);
            float b = HexByte(hex, 4);
            float a = hex.Length >= 8 ? HexByte(hex, 6) : 1f;
            return new Color(r, g, b, a);
        }

        private static float HexByte(string hex, int index)
        {
            return int.Parse(hex.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) / 255f;
        }

        private static string[] Split(string str, string separator)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new string[0];
            }
            string[] parts = str.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; ++i)
            {
                parts[i] = parts[i].Trim();
            }
            return parts;
        }
    }
}
