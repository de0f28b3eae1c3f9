/*
 * A parameter whose value is fixed text from the template, returned the same on every render
 * whatever the context.
 */
namespace Blog.TemplateEngine {
    class StaticParameter : IParameter {
        string mValue;

        public StaticParameter(string value) {
            mValue = value;
        }

        protected object Value(Context context) {
            return mValue;
        }

        object IParameter.Value(Context context) {
            return Value(context);
        }

        string IParameter.AsString(Context context) {
            return Value(context).ToString();
        }
    }
}
