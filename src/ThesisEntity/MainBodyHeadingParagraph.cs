/*
 * One main-body heading, holding its title, optional body text and level. Content stays null until
 * assigned.
 */
using System;

namespace ThesisEntity
{
    [Serializable]
    public class MainBodyHeadingParagraph
    {
        public string Title { get; set; }
        public string Content { get; set; }
		public MainBodyHeadingStyle HeadingStyle { get; set; }

        public MainBodyHeadingParagraph(string title, MainBodyHeadingStyle style)
        {
			Title = title;
            HeadingStyle = style;
        }
    }
}
