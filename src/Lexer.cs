/*
 * Cuts template source into tokens: block tags in {% %}, variable tags in {{ }}, comment tags in
 * {# #} and the plain text between them. Tokenize splits the source with one regular expression
 * and labels each piece as text or tag by its position, and CreateToken strips the delimiters and
 * trims what is inside a tag.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Blog.TemplateEngine {
    class Lexer {

       const string   BLOCK_START       = "{%",
                      BLOCK_END         = "%}",
                      VARIABLE_START    = "{{",
                      VARIABLE_END      = "}}",
                      COMMENT_START     = "{#",
                      COMMENT_END       = "#}";

        /// <summary>
        /// The group in the pattern makes Regex.Split keep the tags in its result, and the lazy .*?
        /// ends each tag at its first closing delimiter; without RegexOptions.Singleline a tag
        /// spanning a line break is not matched and stays text.
        /// </summary>
        static readonly string   PATTERN = String.Format("({0}.*?{1}|{2}.*?{3}|{4}.*?{5})",
                                                        BLOCK_START, BLOCK_END,
                                                        VARIABLE_START, VARIABLE_END,
                                                        COMMENT_START, COMMENT_END);
        static readonly Regex    REGEX   = new Regex(PATTERN, RegexOptions.Compiled);

        string mSource;

        public Lexer(string source) {
            mSource = source;
        }

        public List<Token> Tokenize() {

            List<Token>  tokens  = new List<Token>();

            Boolean     is_tag = false;
            String[]    tokens_src = REGEX.Split(mSource);

            // Split alternates text and tag pieces, giving an empty text piece between adjacent
            // tags, so is_tag flips for every piece, empty or not: "Hi {{ name }}!" gives text "Hi
            // ", variable name and text "!".
            for(int i = 0; i < tokens_src.Length; i++) {

                String  token_src = tokens_src[i];

                if(!String.IsNullOrEmpty(token_src))
                    tokens.Add(CreateToken(token_src, is_tag));

                is_tag = !is_tag;
            }

            return tokens;
        }

        private Token CreateToken(String token_src, Boolean is_tag) {

            if(is_tag) {

                if(token_src.StartsWith(BLOCK_START)) {
                    String token_str = token_src.Substring(BLOCK_START.Length, token_src.Length - BLOCK_START.Length - BLOCK_END.Length);
                    return new Token(TokenType.Block, token_str.Trim());
                }

                if(token_src.StartsWith(VARIABLE_START)) {
                    String token_str = token_src.Substring(VARIABLE_START.Length, token_src.Length - VARIABLE_START.Length - VARIABLE_END.Length);
                    return new Token(TokenType.Variable, token_str.Trim());
                }

                if(token_src.StartsWith(COMMENT_START)) {
                    String token_str = token_src.Substring(COMMENT_START.Length, token_src.Length - COMMENT_START.Length - COMMENT_END.Length);
                    return new Token(TokenType.Comment, token_str.Trim());
                }
            }

            // Text keeps its whitespace exactly; only tag contents are trimmed.
            return new Token(TokenType.Text, token_src);
        }
    }
}
