/*
 * An ordered list of compiled nodes that renders by concatenating each node's output in order with
 * the same context; an empty list renders as an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Blog.TemplateEngine {
    public class NodeList : List<INode> {

        public string Render(Context context) {
            StringBuilder sb = new StringBuilder();

            foreach (INode node in this) {
                sb.Append(node.Render(context).ToString());
            }

            return sb.ToString();
        }
    }
}
