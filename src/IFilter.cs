/*
 * Contract for string filters; HasParameter tells whether Filter uses its parameter argument.
 */
namespace Blog.TemplateEngine
{
    public interface IFilter
    {
        string Filter(string input, object parameter);
        bool HasParameter { get; }
    }
}
