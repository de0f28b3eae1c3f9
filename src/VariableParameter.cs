/*
 * A parameter naming a dotted variable path that is resolved against the context each time its
 * value is read, so one compiled tag can give different values on each render.
 */
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine {
    class VariableParameter : IParameter {
        string mVariable;

        public VariableParameter(string variable) {
            mVariable = variable;
        }

        protected object Value(Context context) {
            return VariableResolver.Resolve(context, mVariable);
        }

        object IParameter.Value(Context context) {
            return Value(context);
        }

        string IParameter.AsString(Context context) {
            return Value(context).ToString();
        }
    }
}
