/*
 * Makes a List behave as a stack whose top is index 0; the parser uses it to take tokens in order
 * and to put an end tag back.
 */
using System.Collections.Generic;

namespace Blog.TemplateEngine.Helpers {
    static class ListHelper {
        public static T Pop<T>(this List<T> list) {
            // Popping an empty list returns the type's default, null for tokens, instead of
            // throwing.
            if (list.Count == 0)
                return default(T);

            T  retVal = list[0];
            list.RemoveAt(0);
            return retVal;
        }

        public static void Push<T>(this List<T> list, T value) {
            list.Insert(0, value);
        }

        public static bool IsEmpty<T>(this List<T> list) {
            return list.Count == 0;
        }
    }
}
