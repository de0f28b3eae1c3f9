/*
 * Renders its body only when the variable resolves to the boolean false, so it is not the exact
 * opposite of IfNode.
 */
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class IfNotNode : INode {

        NodeList mBody;
        string mVariable;

        public IfNotNode(NodeList body, string variable) {
            mBody = body;
            mVariable = variable;
        }

        protected string Render(Context context) {
            // Null and non-boolean values give a null flag, so both if and ifnot render nothing
            // for them.
            bool? flag = VariableResolver.Resolve(context, mVariable) as bool?;

            if(flag != null && flag == false) {
                return mBody.Render(context);
            }

            return string.Empty;
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
