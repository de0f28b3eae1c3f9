/*
 * A compiled template: the source is lexed and parsed once in the constructor, and the resulting
 * nodes can then be rendered any number of times against different contexts.
 */
namespace Blog.TemplateEngine {
    public class Template {

        NodeList mNodes;
        
        internal Template(string source, Engine engine)
        {
            mNodes = Compile(source, engine);
        }

        private NodeList Compile(string source, Engine engine)
        {
            Lexer lexer = new Lexer(source);
            Parser parser = new Parser(lexer.Tokenize(), engine);
            return parser.Parse();
        }

        public string Render()
        {
            // Renders against a new, empty Context.
            return Render(new Context());
        }

        public string Render(Context context)
        {
            return mNodes.Render(context);
        }
    }
}
