/*
 * An ordered list of reference strings that starts empty. AddReference rejects null but accepts
 * empty strings and duplicates, and list order sets the numbers the references page prints.
 */
using System;
using System.Collections.Generic;

namespace ThesisEntity
{
    [Serializable]
    public class ReferencesPage
    {
        public List<string> References { get; set; }

        public ReferencesPage()
        {
            References = new List<string>();
        }

        public void AddReference(string reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("参考文献不能为 null.");
            }
            References.Add(reference);
        }
    }
}
