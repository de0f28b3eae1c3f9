/*
 * String-array helpers used by the parser and the variable resolver for slicing paths, matching
 * end tags and building error messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Blog.TemplateEngine.Helpers {
    static class ArrayHelper {
        public static string[] SubArray(this string[] a, int index) {
            return SubArray(a, index, a.Length - index);
        }

        /// <summary>
        /// Copies at most length items starting at index; slots past the end of the source stay
        /// null, so [a, b] from index 1 with length 3 gives [b, null, null].
        /// </summary>
        public static string[] SubArray(this string[] a, int index, int length) {
            string[] b = new string[length];

            for (int i = 0; i < length && i + index < a.Length; i++) {
                b[i] = a[i + index];
            }

            return b;
        }

        public static bool Contains(this string[] a, string s) {
            foreach (string str in a) {
                // Matching ignores case, so END matches end.
                if (s.Equals(str, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        public static string Join(this string[] a, string seperator) {
            StringBuilder sb = new StringBuilder();

            // A separator is written before every item and the leading one is removed afterwards;
            // [x, y] with ", " becomes x, y, and an empty array gives an empty string.
            foreach (string s in a) {
                sb.Append(seperator);
                sb.Append(s);
            }

            if(sb.Length > 0)
                sb.Remove(0, seperator.Length);

            return sb.ToString();
        }
    }
}
