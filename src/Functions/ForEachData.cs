/*
 * Loop state that a foreach gives its body under the name foreach, with Parent pointing to the
 * enclosing loop's state.
 */
using System;

namespace Blog.TemplateEngine.Functions {
    class ForEachData {
        public ForEachData Parent { get; set; }
        public int Index { get; set; }
        public bool IsEven {
            get {
                // Index starts at zero, so the first item counts as even.
                return Index % 2 == 0;
            }
        }
        public bool IsOdd {
            get {
                return Index % 2 == 1;
            }
        }
        public bool IsFirst { get; set; }
        public bool IsLast { get; set; }
    }
}
