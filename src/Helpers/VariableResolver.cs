/*
 * Resolves dotted paths such as post.tags.0 against a context, walking one segment at a time
 * through dictionaries, public properties, parameterless public methods and array or list indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Reflection;

namespace Blog.TemplateEngine.Helpers {
    static class VariableResolver {

        public static object Resolve(Context context, String path) {
            string[] split_path = path.SplitAndTrim('.');
            // The first segment is looked up in the context and the rest are walked from that
            // object: post.tags.0 reads context["post"], then its tags member, then index 0.
            return Resolve(context[split_path[0]], split_path.SubArray(1));
        }

        public static object Resolve(object obj, string[] path) {
            // An empty remaining path ends the walk and returns the current object, which may be
            // null.
            if(path.Length == 0)
                return obj;

            Type obj_type = obj.GetType();

            // The order of checks settles conflicts: a dictionary key wins over a property, a
            // property over a method, and indexing is tried only when no member has that name.
            if (typeof(IDictionary).IsAssignableFrom(obj_type)) {
                IDictionary dict = obj as IDictionary;
                return Resolve(dict[path[0]], path.SubArray(1));
            }

            // Property and method names ignore case, so Title and title both match.
            PropertyInfo property = obj_type.GetProperty(path[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            
            if(property != null) {
                return Resolve(property.GetValue(obj, null), path.SubArray(1));
            }

            MethodInfo method = obj_type.GetMethod(path[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);

            if (method != null) {
                return Resolve(method.Invoke(obj, null), path.SubArray(1));
            }

            if(typeof(Array).IsAssignableFrom(obj_type)) {
                int index;

                // Non-numeric and out-of-range indexes both raise TemplateException, here and for
                // lists below.
                if (!int.TryParse(path[0], out index)) {
                    throw new TemplateException("Invalid index: " + path[0]);
                }

                Array a = obj as Array;

                if(index < 0 || index >= a.Length) {
                    throw new TemplateException("Invalid index: " + path[0]);
                }

                return Resolve(a.GetValue(index), path.SubArray(1));
            }

            if(typeof(IList).IsAssignableFrom(obj_type)) {
                int index;

                if (!int.TryParse(path[0], out index)) {
                    throw new TemplateException("Invalid index: " + path[0]);
                }

                IList l = obj as IList;

                if (index < 0 || index >= l.Count) {
                    throw new TemplateException("Invalid index: " + path[0]);
                }

                return Resolve(l[index], path.SubArray(1));
            }

            throw new TemplateException("No method or property named: " + path[0]);
        }
    }
}
