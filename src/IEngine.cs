namespace Blog.TemplateEngine {
    /// <summary>
    /// Filters take rendered text; HasParameter tells the parser whether ":"value"" is required.
    /// </summary>
    public interface IFilter {
        string Filter(string input, object parameter);
        bool HasParameter { get; }
    }

    public interface IFunction {
        INode Compile(Parser parser, Token token);
    }
}
