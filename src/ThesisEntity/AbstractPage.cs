/*
 * Base for both abstracts: body text plus an ordered keyword list. The list starts empty and
 * rejects null, but accepts empty strings and duplicates.
 */
using System;
using System.Collections.Generic;

namespace ThesisEntity
{
    [Serializable]
    public abstract class AbstractPage
    {
        public string Content { get; set; }
        public List<string> Keywords { get; set; }

        public AbstractPage()
        {
            Keywords = new List<string>();
        }

        public void AddKeyword(string keyword)
        {
            if (keyword == null)
            {
                throw new ArgumentNullException("关键词不能为 null.");
            }
            Keywords.Add(keyword);
        }
    }
}
