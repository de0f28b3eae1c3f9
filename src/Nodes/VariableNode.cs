/*
 * Renders the value at a dotted variable path as text by calling ToString on the resolved object;
 * any filters then see this text, not the object.
 */
using System;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Nodes {
    class VariableNode : INode {
        private string mVariableName;

        public VariableNode(string content) {
            mVariableName = content;
        }

        protected String Render(Context context) {
            return VariableResolver.Resolve(context, mVariableName).ToString();
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
