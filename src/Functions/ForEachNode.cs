/*
 * Renders its body once per item of a resolved collection, binding each item to the loop variable
 * and keeping a ForEachData record current for the body to read. Both are set between a Push and a
 * Pop on the context, and an enclosing loop's record is kept as Parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class ForEachNode : INode {
        NodeList mBody;
        string mCollection;
        string mVariable;

        public ForEachNode(NodeList body, string variable, string collection) {
            mBody = body;
            mVariable = variable;
            mCollection = collection;
        }

        protected string Render(Context context) {
            StringBuilder sb = new StringBuilder();
            object collection = VariableResolver.Resolve(context, mCollection);

            // Values that are not enumerable, and null, render as an empty string.
            if (collection != null && typeof(IEnumerable).IsAssignableFrom(collection.GetType())) {
                // Items are copied into a list first so the total count is known, which IsLast
                // needs; a string collection yields its characters.
                List<object> items = new List<object>();

                foreach (object item in (IEnumerable)collection) {
                    items.Add(item);
                }

                ForEachData data = new ForEachData();
                context.Push();

                // The outer loop's record must be read before the key is overwritten on the next
                // line, or Parent would be lost.
                if (context.ContainsKey("foreach"))
                    data.Parent = (ForEachData)context["foreach"];

                context["foreach"] = data;

                // One record is reused and updated each pass; for three items Index runs 0, 1, 2,
                // IsFirst holds only at 0 and IsLast only at 2.
                for (int i = 0; i < items.Count; i++) {
                    context[mVariable] = items[i];
                    data.Index = i;
                    data.IsFirst = i == 0;
                    data.IsLast = i == items.Count - 1;
                    sb.Append(mBody.Render(context));
                }

                context.Pop();
            }

            return sb.ToString();
        }

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
