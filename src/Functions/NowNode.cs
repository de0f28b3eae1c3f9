/*
 * Writes a stored time either as the default DateTime text or with a format taken from its
 * parameter.
 */
using System;
using System.Linq;
using System.Text;

namespace Blog.TemplateEngine.Functions {
    class NowNode : INode {

        private DateTime mNow;
        private IParameter mFormat;

        public NowNode(DateTime now, IParameter format) {
            mNow = now;
            mFormat = format;
        }

        protected string Render(Context context) {
            StringBuilder sb = new StringBuilder();

            if (mFormat == null) {
                sb.Append(mNow.ToString());
            } else {
                // The format is evaluated on each render, so a VariableParameter reads it from the
                // context passed to that render.
                sb.Append(mNow.ToString(mFormat.AsString(context)));
            }

            return sb.ToString();
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
