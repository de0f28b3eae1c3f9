/*
 * Renders its body only when the variable path resolves to the boolean true.
 */
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class IfNode : INode {
        NodeList mBody;
        string mVariable;

        public IfNode(NodeList body, string variable) {
            mBody = body;
            mVariable = variable;
        }

        protected string Render(Context context) {
            // The as cast gives null for any non-boolean value, so a string "true" or a number
            // renders nothing.
            bool? flag = VariableResolver.Resolve(context, mVariable) as bool?;

            if(flag != null && flag == true) {
                return mBody.Render(context);
            }

            return string.Empty;
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
