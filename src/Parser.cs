/*
 * Builds a tree of nodes from the lexer's token list, taking tokens from the front. Parse reads
 * until the list runs out or a block equals one of the given end tags. Block tags go to the
 * function registered under their first word, whose Compile calls Parse again for its body and
 * then removes the end tag with DeleteNextToken; this recursion lets nested blocks each find their
 * own end tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Blog.TemplateEngine.Nodes;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine {
    public class Parser {

        Engine mEngine;
        List<Token> mTokens;

        public Parser(List<Token> tokens, Engine engine) {
            mEngine = engine;
            mTokens = tokens;
        }

        public NodeList Parse() {
            return Parse(new string[] { });
        }

        public NodeList Parse(string[] endTags) {
            NodeList nodes = new NodeList();

            while (!mTokens.IsEmpty()) {
                Token token = mTokens.Pop();

                // Comment tokens match no case and are dropped.
                switch (token.Type) {

                    case TokenType.Text:
                        nodes.Add(new TextNode(token.Content));
                        break;

                    case TokenType.Variable:
                        nodes.Add(CompileVariable(token));
                        break;

                    case TokenType.Block:
                        // The end tag is put back so the calling function can see and remove it;
                        // the match is on the whole trimmed content, ignoring case. At top level
                        // no end tags are passed, so a stray end reaches CompileBlock and fails as
                        // an unknown function.
                        if (endTags.Contains(token.Content)) {
                            mTokens.Push(token);
                            return nodes;
                        }
                        nodes.Add(CompileBlock(token));
                        break;
                }
            }

            // Running out of tokens is an error only while an end tag is expected.
            if (endTags.Length != 0)
                throw new TemplateException(string.Format("Reached end of template while looking for possible end tag(s): {0}", endTags.Join(", ")));

            return nodes;
        }

        public Token NextToken() {
            return mTokens.Pop();
        }

        public void DeleteNextToken() {
            mTokens.Pop();
        }

        protected INode CompileVariable(Token token) {
            // Splits on | outside quotes: title|date:"HH:mm" gives the name title and a date
            // filter whose parameter HH:mm keeps its colon; each filter wraps the node built so
            // far.
            string[] modifiers = token.Content.SmartSplitAndTrim('|');

            if (modifiers.Length == 0)
                throw new TemplateException("Variable block with no variable name defined.");

            INode node = new VariableNode(modifiers[0]);

            for (int i = 1; i < modifiers.Length; i++) {
                string[] m = modifiers[i].SmartSplitAndTrim(':');
                IFilter filter = mEngine.FindFilter(m[0]);

                // A filter is accepted only when the written parameter count matches HasParameter;
                // every other combination is rejected.
                if (m.Length == 1 && !filter.HasParameter) {
                    node = new FilterNode(node, filter);
                } else if (m.Length == 2 && filter.HasParameter) {
                    string parameter = m[1];

                    if (parameter.Length >= 2 && parameter.StartsWith("\"") && parameter.EndsWith("\"")) {
                        parameter = parameter.Substring(1, parameter.Length - 2);
                    } else {
                        throw new TemplateException("Filter parameters must be wrapped in double quotes: " + parameter);
                    }

                    node = new FilterNode(node, filter, parameter);
                } else {
                    throw new TemplateException("Too many parameters for filter: " + m[0]);
                }

            }

            return node;
        }

        protected INode CompileBlock(Token token) {
            string[] cmd = token.Content.SmartSplitAndTrim(' ');
            // The first word picks the function, which receives the whole token and splits its
            // words itself.
            IFunction func = mEngine.FindFunction(cmd[0]);
            return func.Compile(this, token);
        }
    }
}
