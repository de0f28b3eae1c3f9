/*
 * Formats rendered text as a date: the text is parsed with DateTime.TryParse and written back
 * using the quoted format the template gives after the filter name.
 */
using System;

namespace Blog.TemplateEngine.Filters {
    class DateFilter : IFilter {
        protected string Filter(string input, object parameter) {
            DateTime dt;

            if (DateTime.TryParse(input.ToString(), out dt)) {
                return dt.ToString(parameter.ToString());
            }

            // Text that does not parse as a date yields an empty string instead of an error.
            return string.Empty;
        }

        protected bool HasParameter {
            get { return true; }
        }

        string IFilter.Filter(string input, object parameter) {
            return Filter(input, parameter);
        }

        bool IFilter.HasParameter {
            get { return HasParameter; }
        }
    }
}
