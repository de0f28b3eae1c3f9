/*
 * Holds literal template text and returns it unchanged on every render, ignoring the context.
 */
using System;

namespace Blog.TemplateEngine.Nodes {
    class TextNode : INode {

        string mContent;

        public TextNode(string content){
            mContent = content;
        }

        protected String Render(Context context){
            return mContent;
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
