/*
 * Upper-cases rendered text using the current culture; it takes no parameter, so the parser
 * rejects any value written after its name.
 */
using System;

namespace Blog.TemplateEngine.Filters {
    class UCaseFilter : IFilter {
        protected string Filter(string input, object parameter) {
            return input.ToUpper();
        }

        protected bool HasParameter {
            get { return false; }
        }

        bool IFilter.HasParameter {
            get { return HasParameter; }
        }


        string IFilter.Filter(string input, object parameter) {
            return Filter(input, parameter);
        }
    }
}
