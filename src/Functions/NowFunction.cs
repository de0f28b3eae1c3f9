/*
 * Compiles a now tag into a NowNode, reading an optional format named variable such as
 * format:"yyyy-MM-dd"; other named variables are parsed but not used.
 */
using System;
using System.Collections.Generic;
using Blog.TemplateEngine.Nodes;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class NowFunction : IFunction {

        protected INode Compile(Parser parser, Token token) {
            IDictionary<string, IParameter> variables = token.Content.ParseNamedVariables(':');

            // DateTime.Now is taken here, at compile time, so every render of the same template
            // shows the same moment.
            return new NowNode(DateTime.Now, variables.ContainsKey("format") ? variables["format"] : null);
        }

        INode IFunction.Compile(Parser parser, Token token) {
            return Compile(parser, token);
        }
    }
}
