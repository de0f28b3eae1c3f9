/*
 * Stores named values for rendering, with case-insensitive keys. Push saves a copy of the current
 * values in mStack, and Pop replaces the values with a saved copy, so changes made between the two
 * calls are dropped.
 */
using System;
using System.Collections.Generic;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine
{
    public class Context
    {
        Dictionary<string, object> mValues;
        List<Dictionary<string, object>> mStack;

        public Context()
        {
            mValues = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            mStack = new List<Dictionary<string, object>>();
        }

        public bool ContainsKey(string key)
        {
            return mValues.ContainsKey(key);
        }

        public object this[string key]
        {
            // A missing key returns an empty string instead of throwing.
            get { if (mValues.ContainsKey(key))return mValues[key]; else return string.Empty; }
            set { mValues[key] = value; }
        }

        public void Push()
        {
            // The copy keeps the case-insensitive comparer, so later writes to mValues leave the
            // saved dictionary unchanged.
            mStack.Push(new Dictionary<string,object>(mValues, StringComparer.InvariantCultureIgnoreCase));
        }

        public void Pop()
        {
            mValues = mStack.Pop();
        }
    }
}
