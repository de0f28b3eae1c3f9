/*
 * Holds the name-to-implementation registries for filters and block functions, and turns template
 * text, given directly or read from a file under a root folder, into compiled Template objects.
 * The constructor fills both registries with the built-in filters and functions before any
 * template is compiled. The parser calls FindFilter and FindFunction while it compiles, so
 * compiled nodes keep the objects found then, and later registrations do not change a template
 * that already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Blog.TemplateEngine.Filters;
using Blog.TemplateEngine.Functions;

namespace Blog.TemplateEngine {
    public class Engine {

        string mTemplatePath;

        /// <summary>
        /// Lookups ignore case, so a tag written as FOREACH finds the foreach function.
        /// </summary>
        IDictionary<string, IFunction> mFunctions = new Dictionary<string, IFunction>(StringComparer.InvariantCultureIgnoreCase);
        IDictionary<string, IFilter> mFilters = new Dictionary<string, IFilter>(StringComparer.InvariantCultureIgnoreCase);

        public Engine(string templatePath) {
            mTemplatePath = templatePath;

            //Filters
            RegisterFilter("ucase", new UCaseFilter());
            RegisterFilter("date", new DateFilter());

            //Functions
            RegisterFunction("for", new ForFunction());
            RegisterFunction("foreach", new ForEachFunction());
            RegisterFunction("now", new NowFunction());
            RegisterFunction("if", new IfFunction());
            RegisterFunction("ifnot", new IfNotFunction());
        }

        /// <summary>
        /// Assigning through the indexer means a second registration under the same name replaces
        /// the first, including the built-ins added by the constructor.
        /// </summary>
        public void RegisterFilter(string name, IFilter filter) {
            mFilters[name] = filter;
        }

        public IFilter FindFilter(string name) {
            if (mFilters.ContainsKey(name))
                return mFilters[name];

            throw new TemplateException("Unknown filter: " + name);
        }

        public void RegisterFunction(string name, IFunction function) {
            mFunctions[name] = function;
        }

        public IFunction FindFunction(string name) {
            if (mFunctions.ContainsKey(name))
                return mFunctions[name];

            throw new TemplateException("Unknown function: " + name);
        }

        public Template CreateTemplateFromString(String source) {
            return new Template(source, this);
        }

        public Template CreateTemplateFromFile(String path) {
            // The name is resolved against the template root with Path.Combine, and a missing file
            // is reported as a TemplateException rather than a file-system exception.
            if(!File.Exists(Path.Combine(mTemplatePath, path))) {
                throw new TemplateException("Could not find template '" + path + "'");
            }

            using (StreamReader sr = File.OpenText(Path.Combine(mTemplatePath, path))) {
                return CreateTemplateFromString(sr.ReadToEnd());
            }
        }
    }
}
