/*
 * Stores the main body as one flat, ordered list of heading paragraphs, with any nesting expressed
 * only by each paragraph's level and position. Each level has two Add methods: one inserts at a
 * given index and the other appends. AppendChildHeading scans forward from the parent to choose an
 * index and inserts a heading one level below the parent's level there.
 */
using System;
using System.Collections.Generic;

namespace ThesisEntity
{
    [Serializable]
    public class MainBody
    {
        public List<MainBodyHeadingParagraph> Paragraphs { get; set; }

        public MainBody()
        {
            Paragraphs = new List<MainBodyHeadingParagraph>();
        }

        public void AppendChildHeading(string title, MainBodyHeadingParagraph parent)
        {
            var style = parent.HeadingStyle;
            if (style == MainBodyHeadingStyle.ThirdLevelHeading)
            {
                throw new ArgumentException("三级标题段落不可附加子标题段落.");
            }
            List<MainBodyHeadingParagraph> container = Paragraphs;
            // If the parent is not in the list, IndexOf returns -1, so the scan starts at index 0.
            int parentIndex = container.IndexOf(parent);
            int i = parentIndex + 1;
            for (; i < container.Count; i++)
            {
                // The scan stops at the first later paragraph whose HeadingStyle compares greater
                // than or equal to the parent's. If no paragraph qualifies, i ends at Count and
                // the child is appended.
                if (container[i].HeadingStyle >= style)
                {
                    break;
                }
            }
            // Third-level parents were already rejected, so each remaining level maps to the next
            // one down. For example, a FirstLevelHeading parent whose scan stops at index 4 gets a
            // new second-level heading inserted at 4.
            switch (style)
            {
                case MainBodyHeadingStyle.ChapterHeading:
                    AddHeadingLevel1(title, i);
                    break;
                case MainBodyHeadingStyle.FirstLevelHeading:
                    AddHeadingLevel2(title, i);
                    break;
                case MainBodyHeadingStyle.SecondLevelHeading:
                    AddHeadingLevel3(title, i);
                    break;
            }
        }

        /// <summary>
        /// Each single-argument Add appends by passing Paragraphs.Count. The index overloads follow
        /// List.Insert, so at must lie between 0 and Count or ArgumentOutOfRangeException is
        /// thrown.
        /// </summary>
        public MainBodyHeadingParagraph AddChapterHeader(string title)
        {
            return AddChapterHeader(title, Paragraphs.Count);
        }

        public MainBodyHeadingParagraph AddChapterHeader(string title, int at)
        {
            var style = MainBodyHeadingStyle.ChapterHeading;
            var newPara = new MainBodyHeadingParagraph(title, style);
            Paragraphs.Insert(at, newPara);
            return newPara;
        }

        public MainBodyHeadingParagraph AddHeadingLevel1(string title)
        {
            return AddHeadingLevel1(title, Paragraphs.Count);
        }

        public MainBodyHeadingParagraph AddHeadingLevel1(string title, int at)
        {
            var style = MainBodyHeadingStyle.FirstLevelHeading;
            var newPara = new MainBodyHeadingParagraph(title, style);
            Paragraphs.Insert(at, newPara);
            return newPara;
        }

        public MainBodyHeadingParagraph AddHeadingLevel2(string title)
        {
            return AddHeadingLevel2(title, Paragraphs.Count);
        }

        public MainBodyHeadingParagraph AddHeadingLevel2(string title, int at)
        {
            var style = MainBodyHeadingStyle.SecondLevelHeading;
            var newPara = new MainBodyHeadingParagraph(title, style);
            Paragraphs.Insert(at, newPara);
            return newPara;
        }

        public MainBodyHeadingParagraph AddHeadingLevel3(string title)
        {
            return AddHeadingLevel3(title, Paragraphs.Count);
        }
        public MainBodyHeadingParagraph AddHeadingLevel3(string title, int at)
        {
            var style = MainBodyHeadingStyle.ThirdLevelHeading;
            var newPara = new MainBodyHeadingParagraph(title, style);
            Paragraphs.Insert(at, newPara);
            return newPara;
        }
    }
}
