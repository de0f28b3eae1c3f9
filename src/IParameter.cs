/*
 * Contract for values resolved against a Context, either as a raw object or as a string.
 */
namespace Blog.TemplateEngine
{
    public interface IParameter
    {
        object Value(Context context);
        string AsString(Context context);
    }
}
