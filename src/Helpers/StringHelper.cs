/*
 * String parsing helpers behind tag handling: splitting on a separator with or without regard for
 * double-quoted text, and turning the words of a tag into named parameters or key-value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Blog.TemplateEngine.Helpers {
    public static class StringHelper {

         public static bool IsNumeric(this String s) {
            float output;
            return float.TryParse(s, out output);
        }

         public static string[] SplitAndTrim(this string s, char split) {

             // Empty entries from repeated separators are dropped, so a tag with double spaces
             // between its words still gives the same word count.
             string[] split_s = s.Split(new char[] { split }, StringSplitOptions.RemoveEmptyEntries);

             for (int i = 0; i < split_s.Length; i++) {
                 split_s[i] = split_s[i].Trim();
             }

             return split_s;
         }

         public static string[] SmartSplitAndTrim(this string s, char split) {
             List<string> returnValue = new List<string>();
             // The pattern matches runs of double-quoted strings, which may hold backslash
             // escapes, or of any character but the separator, so a separator inside quotes does
             // not split: now format:"HH mm" split on spaces gives now and format:"HH mm".
             string pattern = string.Format(@"(?:""(?:[^""\\]*(?:\\.[^""\\]*)*)""|[^\{0}])+", split);

             foreach (Match match in new Regex(pattern, RegexOptions.IgnorePatternWhitespace).Matches(s)) {
                 string p = match.Value;

                 // In a quoted piece an escaped quote becomes a plain quote; the surrounding
                 // quotes are kept for callers to strip.
                 if (p.StartsWith("\"") && p.EndsWith("\"")) {
                     p = p.Replace("\\\"", "\"");
                 }

                 returnValue.Add(p.Trim());
             }

             return returnValue.ToArray();
         }

        public static IDictionary<string, IParameter> ParseNamedVariables(this string s, char seperator) {
            IDictionary<string, IParameter> variables = new Dictionary<string, IParameter>();

            string[] split_s = s.SmartSplitAndTrim(' ');

            // Starts at 1 to skip the tag's own name.
            for (int i = 1; i < split_s.Length; i++) {
                string[] pair = split_s[i].SmartSplitAndTrim(seperator);

                // Each word must be key, separator, value; a missing or empty value leaves one
                // piece and is rejected, which also keeps the first-character check below in
                // range.
                if (pair.Length != 2)
                    throw new TemplateException(string.Format("Invalid named variable command string: \"{0}\"", s));

                string key = pair[0], val = pair[1];
                IParameter v;

                // Quoted values become static text without their quotes, a value starting with a
                // digit stays static, and anything else is a variable path resolved at render
                // time; a lone quote at either end is rejected.
                if (val.Length >= 2 && val.StartsWith("\"") && val.EndsWith("\"")) {
                    v = new StaticParameter(val.Substring(1, val.Length - 2));
                } else if (val.StartsWith("\"") || val.EndsWith("\"")) {
                    throw new TemplateException(string.Format("Invalid named variable command string: \"{0}\"", s));
                } else if (char.IsNumber(val, 0)) {
                    v = new StaticParameter(val);
                } else {
                    v = new VariableParameter(val);
                }
                

                // A repeated key keeps its last value.
                variables[key] = v;
            }

             return variables;
        }

        public static Dictionary<string, object> ParseCommaSeperatedPairs(this String s) {
            Dictionary<string, object> returnValue = new Dictionary<string, object>();

            string[] split_s = s.SmartSplitAndTrim(',');
            foreach (string str in split_s) {
                string[] pair = str.SmartSplitAndTrim('=');
                // Dictionary.Add throws on a repeated key, a piece without = fails on pair[1], and
                // quoted values keep their quotes.
                returnValue.Add(pair[0], pair[1]);
            }

            return returnValue;
        }
    }
}
