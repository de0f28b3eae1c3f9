/*
 * The exception type raised for template errors while finding templates, filters and functions,
 * parsing tags and resolving variables, with the usual constructors including the serialization
 * one.
 */
using System;
using System.Runtime.Serialization;

namespace Blog.TemplateEngine {
    [Serializable()]
    public class TemplateException : Exception {
        public TemplateException() { }
        public TemplateException(string message) : base(message) { }
        public TemplateException(string message, Exception inner) : base(message, inner) { }
        protected TemplateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
