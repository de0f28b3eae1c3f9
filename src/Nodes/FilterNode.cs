/*
 * Wraps another node and passes that node's rendered text, plus a parameter that is null when
 * absent, through a filter. Chained filters nest, so the first filter listed runs first.
 */
using System;

namespace Blog.TemplateEngine.Nodes
{
    class FilterNode : INode
    {
        INode mFilteredNode;
        String mParameter;
        IFilter mFilter;

        public FilterNode(INode filteredNode, IFilter filter) : this(filteredNode, filter, null) { }

      	public FilterNode(INode filteredNode, IFilter filter, string parameter) 
		{
            mFilteredNode = filteredNode;
            mFilter = filter;
            mParameter = parameter;
		}

		protected string Render(Context context) 
		{
            return mFilter.Filter(mFilteredNode.Render(context), mParameter);
		}

        string INode.Render(Context context) {
            return Render(context);
        }
    }
}
