/*
 * Kinds of template token: plain text, variable, block and comment.
 */
namespace Blog.TemplateEngine
{
    public enum TokenType
    {
        Text,
        Variable,
        Block,
        Comment
    }
}
