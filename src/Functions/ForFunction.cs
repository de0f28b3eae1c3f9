/*
 * Compiles a counted loop tag, such as for i 1 to 10 step 2, into a ForNode after checking that
 * the bounds and step are integers.
 */
using System;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class ForFunction : IFunction {

        protected INode Compile(Parser parser, Token token)
        {
            string[] parameters = token.Content.SplitAndTrim(' ');
            // Words are read by position: 1 is the variable, 2 the lower bound, 4 the upper bound
            // and 6 the step value.
            int lower_bound, upper_bound, step = 1;
            NodeList nodes;

            if (parameters.Length < 5)
                throw new TemplateException("'for' statements should have at least 5 parameters: for 'var' 'val' to 'val' [step 'val']");

            if (!Int32.TryParse(parameters[2], out lower_bound))
                throw new TemplateException("Invalid lower bound for 'for' statement: " + parameters[2]);

            if (!Int32.TryParse(parameters[4], out upper_bound))
                throw new TemplateException("Invalid upper bound for 'for' statement: " + parameters[4]);

            // The step is read only when a seventh word exists, so a six-word tag keeps the step
            // of 1; zero is refused because the loop would never advance.
            if (parameters.Length >= 7 && (!Int32.TryParse(parameters[6], out step) || step == 0))
                throw new TemplateException("Invalid step for 'for' statement: " + parameters[6]);

            nodes = parser.Parse(new string[] { "end" });
            parser.DeleteNextToken();

            return new ForNode(nodes, parameters[1], lower_bound, upper_bound, step);
        }

        INode IFunction.Compile(Parser parser, Token token) {
            return Compile(parser, token);
        }
    }
}
