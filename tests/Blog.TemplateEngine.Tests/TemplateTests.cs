/*
 * Exercises the engine end to end. Each test compiles template source through an Engine, renders
 * it against a Context, and then either compares the output or expects a TemplateException. The
 * nested classes plug into the engine: a filter that appends "!", and a block function whose
 * compiled node renders its body twice. Render and AssertFails make a fresh engine for every
 * source, so these tests share no state except the contexts they build themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

namespace Blog.TemplateEngine.Tests {
    public class TemplateTests {

        public class Post {
            public string Title { get; set; }
            public string[] Tags { get; set; }
            public string Summary() { return "Short"; }
        }

        /// <summary>
        /// Appends "!" to its input and reports HasParameter as false.
        /// </summary>
        class ExclaimFilter : IFilter {
            string IFilter.Filter(string input, object parameter) {
                return input + "!";
            }

            bool IFilter.HasParameter {
                get { return false; }
            }
        }

        /// <summary>
        /// Renders the same body twice, with the same context both times.
        /// </summary>
        class TwiceNode : INode {
            NodeList mBody;

            public TwiceNode(NodeList body) {
                mBody = body;
            }

            string INode.Render(Context context) {
                return mBody.Render(context) + mBody.Render(context);
            }
        }

        class TwiceFunction : IFunction {
            /// <summary>
            /// Parse collects body nodes until it reaches an end tag. DeleteNextToken then consumes
            /// that end tag before the node is returned.
            /// </summary>
            INode IFunction.Compile(Parser parser, Token token) {
                NodeList body = parser.Parse(new[] { "end" });
                parser.DeleteNextToken();
                return new TwiceNode(body);
            }
        }

        static string Render(string source, Context context) {
            return new Engine(".").CreateTemplateFromString(source).Render(context);
        }

        /// <summary>
        /// Renders with an empty context and expects a TemplateException. The message is compared
        /// only when one is given.
        /// </summary>
        static void AssertFails(string source, string message = null) {
            TemplateException e = Assert.Throws<TemplateException>(() => Render(source, new Context()));

            if (message != null)
                Assert.Equal(message, e.Message);
        }

        [Fact]
        public void RendersTextVariablesAndCommentsFromAString() {
            Context context = new Context();
            context["Name"] = "World";
            // The lookup of name finds the key Name. The comment block renders nothing, and the
            // missing variable renders as empty.
            Template template = new Engine(".").CreateTemplateFromString("Hello {{ name }}{# not shown #}[{{ missing }}]");

            Assert.Equal("Hello World[]", template.Render(context));
            Assert.Equal("Hello []", template.Render());

            // Push opens a scope whose value shadows the outer one, and Pop restores the outer
            // value.
            context.Push();
            context["NAME"] = "Pushed";
            Assert.Equal("Hello Pushed[]", template.Render(context));
            context.Pop();
            Assert.Equal("Hello World[]", template.Render(context));
        }

        [Fact]
        public void RendersAFileRelativeToTheTemplatePath() {
            // The finally block removes the temporary folder even when an assertion fails.
            string path = Directory.CreateTempSubdirectory().FullName;

            try {
                File.WriteAllText(Path.Combine(path, "post.html"), "<h1>{{ title }}</h1>");
                Engine engine = new Engine(path);
                Context context = new Context();
                context["title"] = "First";

                Assert.Equal("<h1>First</h1>", engine.CreateTemplateFromFile("post.html").Render(context));
                // A missing file fails when the template is created, before any render, and the
                // message quotes the requested name.
                TemplateException e = Assert.Throws<TemplateException>(() => engine.CreateTemplateFromFile("missing.html"));
                Assert.Equal("Could not find template 'missing.html'", e.Message);
            } finally {
                Directory.Delete(path, true);
            }
        }

        [Fact]
        public void ResolvesDottedPathsIntoPropertiesMethodsDictionariesAndIndexes() {
            Context context = new Context();
            context["post"] = new Post { Title = "First", Tags = new[] { "a", "b" } };
            context["list"] = new List<string> { "x", "y" };
            Hashtable table = new Hashtable();
            table["key"] = "table";
            context["table"] = table;
            context["dict"] = new Dictionary<string, object> { { "key", "dict" } };

            // Path segments match members regardless of case. A parameterless method such as
            // Summary is called. Numeric segments index arrays and lists, and other segments look
            // up keys in a Hashtable or a Dictionary.
            Assert.Equal("First|Short|b|y|table|dict",
                Render("{{ post.TITLE }}|{{ post.summary }}|{{ post.tags.1 }}|{{ list.1 }}|{{ table.key }}|{{ dict.key }}", context));

            // A non-numeric index, an index past the end, a negative index and an unknown member
            // each throw.
            foreach (string path in new[] { "post.tags.x", "post.tags.2", "list.x", "list.-1", "post.author" })
                Assert.Throws<TemplateException>(() => Render("{{ " + path + " }}", context));
        }

        [Fact]
        public void AppliesFiltersLeftToRight() {
            Context context = new Context();
            context["name"] = "World";
            context["d"] = "2024-03-05 10:20:30";

            // Filters run left to right. date then ucase gives "x2024" and then "X2024". ucase
            // leaves the digits as they are, so ucase then date gives "x2024". A quoted format may
            // contain "|". A value that is not a date gives empty output.
            Assert.Equal("WORLD|2024-03-05|05 | 03|X2024|x2024|",
                Render("{{ name | ucase }}|{{ d | date:\"yyyy-MM-dd\" }}|{{ d | date:\"dd | MM\" }}|" +
                       "{{ d | date:\"'x'yyyy\" | ucase }}|{{ d | ucase | date:\"'x'yyyy\" }}|{{ name | date:\"yyyy\" }}", context));

            // An unquoted parameter, a missing parameter, and a parameter on a filter that takes
            // none all fail.
            AssertFails("{{ name | lcase }}", "Unknown filter: lcase");
            AssertFails("{{ d | date:yyyy }}");
            AssertFails("{{ d | date }}");
            AssertFails("{{ name | ucase:\"x\" }}");
        }

        [Fact]
        public void ForLoopsCountUpByStepAndDown() {
            // Both bounds are inclusive. 1 to 7 step 3 gives 1, 4, 7. 5 to 1 with a positive step
            // of 2 counts down and gives 5, 3, 1.
            Assert.Equal("123|147|531",
                Render("{% for i 1 to 3 %}{{ i }}{% end %}|{% for i 1 to 7 step 3 %}{{ i }}{% end %}|{% for i 5 to 1 step 2 %}{{ i }}{% end %}", new Context()));

            AssertFails("{% for i a to 3 %}{% end %}");
            AssertFails("{% for i 1 to b %}{% end %}");
            AssertFails("{% for i 1 to 3 step c %}{% end %}");
            // A step of zero is refused when compiled; a negative one counting up goes by its magnitude.
            Assert.Throws<TemplateException>(() => new Engine(".").CreateTemplateFromString("{% for i 1 to 3 step 0 %}{% end %}"));
            Assert.Equal("135", Render("{% for i 1 to 5 step -2 %}{{ i }}{% end %}", new Context()));
            AssertFails("{% for i 1 to 3 %}{{ i }}", "Reached end of template while looking for possible end tag(s): end");
        }

        [Fact]
        public void ForEachLoopsExposeLoopDataAndTheParentLoop() {
            Context context = new Context();
            context["list"] = new List<string> { "a", "b", "c" };
            context["rows"] = new[] { new[] { 1, 2 }, new[] { 3 } };
            context["none"] = null;

            // The index starts at 0, and iseven and isodd follow it, so the first item is even.
            // The loop variable x renders as empty after the loop.
            Assert.Equal("0a:True,False,True,False;1b:False,False,False,True;2c:False,True,True,False;[]",
                Render("{% foreach x in list %}{{ foreach.index }}{{ x }}:{{ foreach.isfirst }},{{ foreach.islast }}," +
                       "{{ foreach.iseven }},{{ foreach.isodd }};{% end %}[{{ x }}]", context));
            // foreach.parent exposes the enclosing loop's data, so each inner value prints its
            // outer row index.
            Assert.Equal("0.0=1 0.1=2 1.0=3 ",
                Render("{% foreach row in rows %}{% foreach v in row %}{{ foreach.parent.index }}.{{ foreach.index }}={{ v }} {% end %}{% end %}", context));

            // A null collection renders no iterations and raises no error.
            Assert.Equal("[]", Render("[{% foreach x in none %}{{ x }}{% end %}]", context));

            // A foreach tag without "in" fails.
            AssertFails("{% foreach x list %}{% end %}");
        }

        [Fact]
        public void IfAndIfNotRenderOnlyForBooleans() {
            Context context = new Context();
            context["yes"] = true;
            context["no"] = false;
            context["text"] = "true";

            // Only real booleans count. The string "true" renders neither the if body nor the
            // ifnot body.
            Assert.Equal("if-yes ifnot-no",
                Render("{% if yes %}if-yes {% end %}{% if no %}if-no {% end %}{% if text %}if-text {% end %}" +
                       "{% ifnot yes %}ifnot-yes {% end %}{% ifnot no %}ifnot-no{% end %}{% ifnot text %} ifnot-text{% end %}", context));
        }

        [Fact]
        public void NowPrintsTheTimeWithAnOptionalFormat() {
            // The default output must parse with DateTime.Parse. The formatted output drops
            // seconds, so its difference from the current time may reach a minute plus the elapsed
            // time, which is why its window is wider.
            DateTime plain = DateTime.Parse(Render("{% now %}", new Context()));
            DateTime formatted = DateTime.ParseExact(Render("{% now format:\"yyyy-MM-dd HH:mm\" %}", new Context()),
                "yyyy-MM-dd HH:mm", CultureInfo.CurrentCulture);

            Assert.InRange(DateTime.Now - plain, TimeSpan.Zero, TimeSpan.FromMinutes(1));
            Assert.InRange(DateTime.Now - formatted, TimeSpan.Zero, TimeSpan.FromMinutes(2));
        }

        [Fact]
        public void RegistersTheCallersOwnFiltersAndFunctions() {
            Engine engine = new Engine(".");
            // Names match regardless of case, so Exclaim is found as EXCLAIM and twice as TWICE.
            // Registering ucase replaces the built-in filter.
            engine.RegisterFilter("Exclaim", new ExclaimFilter());
            engine.RegisterFilter("ucase", new ExclaimFilter());
            engine.RegisterFunction("twice", new TwiceFunction());
            Context context = new Context();
            context["name"] = "World";

            Assert.Equal("[World!World!]", engine.CreateTemplateFromString("[{% TWICE %}{{ name | EXCLAIM }}{% end %}]").Render(context));
            Assert.Equal("World!", engine.CreateTemplateFromString("{{ name | ucase }}").Render(context));
            // An unknown function fails while compiling, and the message names it.
            TemplateException e = Assert.Throws<TemplateException>(() => engine.CreateTemplateFromString("{% thrice %}"));
            Assert.Equal("Unknown function: thrice", e.Message);
        }
    }
}
