/*
 * Builds a template engine rooted at the templates folder beside the program, puts one sample post
 * into a context under the key "post", renders post.html against that context and writes the
 * output to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Blog.TemplateEngine;

namespace Example {
    public class Post {
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public List<string> Tags { get; set; }
        public bool IsDraft { get; set; }
    }

    class Program {
        static void Main() {
            // The templates folder is copied beside the program, so it runs from any folder.
            Engine engine = new Engine(Path.Combine(AppContext.BaseDirectory, "templates"));

            Context context = new Context();
            // Any template rendered with this context reaches the post's members through dotted
            // paths that begin with post.
            context["post"] = new Post {
                Title = "Hello, templates",
                Date = new DateTime(2024, 3, 5, 10, 20, 30),
                Tags = new List<string> { "csharp", "templates", "blog" },
                IsDraft = false
            };

            Console.Write(engine.CreateTemplateFromFile("post.html").Render(context));
        }
    }
}
