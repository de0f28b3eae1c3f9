/*
 * Renders its body once for each integer between two inclusive bounds, setting the loop variable
 * in the context before every pass.
 */
using System;
using System.Linq;
using System.Text;

namespace Blog.TemplateEngine.Functions {
    class ForNode : INode {
        private NodeList mBody;
        private string mVariable;
        private int mLowBound;
        private int mUpperBound;
        private int mStep;

        public ForNode(NodeList body, string variable, int lbound, int ubound, int step) {
            mBody = body;
            mVariable = variable;
            mLowBound = lbound;
            mUpperBound = ubound;
            mStep = step;
        }

        protected string Render(Context context) {
            // The loop variable is assigned only between this Push and the Pop after the loops.
            context.Push();

            StringBuilder sb = new StringBuilder();

            // Direction comes from the bounds, not the step's sign, and only the step's magnitude
            // is used: 10 to 1 with step -3 or 3 gives 10, 7, 4, 1. Equal bounds take the upward
            // branch and render once.
            if (mLowBound > mUpperBound) {
                for (int i = mLowBound; i >= mUpperBound; i -= Math.Abs(mStep)) {
                    context[mVariable] = i;
                    sb.Append(mBody.Render(context));
                }
            } else {
                // Counting up also goes by the step's magnitude; a step of zero is refused when the
                // loop is compiled.
                for (int i = mLowBound; i <= mUpperBound; i += Math.Abs(mStep)) {
                    context[mVariable] = i;
                    sb.Append(mBody.Render(context));
                }
            }
            context.Pop();
            return sb.ToString();
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
