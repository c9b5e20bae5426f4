/*
 * Writes a thesis main body into a Word selection as numbered headings, one per heading paragraph,
 * in list order. The class walks the MainBody paragraph list and keeps four level counters. It
 * builds a number label from them and hands each paragraph with its label to
 * MainBodyHeadingParagraphComposer, which writes through the shared selection. Page breaks go
 * before each chapter heading after the first paragraph and once after the last paragraph.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using ThesisEntity;

namespace ThesisComposer
{
    public class ThesisMainBodyComposer : IComposable
    {
        private MainBody mainBody;

        public ThesisMainBodyComposer(MainBody mainBody)
        {
            this.mainBody = mainBody;
        }

        public void Compose(ref Selection sel)
        {
            List<MainBodyHeadingParagraph> paras = mainBody.Paragraphs;
            // Counters are hierarchical: raising a level resets every deeper level to zero, so
            // headings Chapter, First, First, Second get labels with chapter 1, then 1.1, 1.2,
            // 1.2.1.
            int chapterId = 0;
            int subChapterId = 0;
            int subSubChapterId = 0;
            int subSubSubChapterId = 0;

            for (int i = 0; i < paras.Count; i++)
            {
                var paraEntity = paras[i];
                MainBodyHeadingParagraphComposer paraComposer = null;

                //Chapter heading
                if (paraEntity.HeadingStyle == MainBodyHeadingStyle.ChapterHeading)
                {
                    chapterId++;
                    subChapterId = 0;
                    subSubChapterId = 0;
                    subSubSubChapterId = 0;
                    paraComposer = new MainBodyHeadingParagraphComposer(paraEntity, string.Format("第{0}章", chapterId));
                }
                //First level of chapter heading
                else if (paraEntity.HeadingStyle == MainBodyHeadingStyle.FirstLevelHeading)
                {
                    subChapterId++;
                    subSubChapterId = 0;
                    subSubSubChapterId = 0;
                    // Labels use the current chapter count, so a first-level heading before any
                    // chapter heading is numbered 0.1.
                    paraComposer = new MainBodyHeadingParagraphComposer(paraEntity, string.Format("{0}.{1}", chapterId, subChapterId));
                }
                //Second level of chapter heading
                else if (paraEntity.HeadingStyle == MainBodyHeadingStyle.SecondLevelHeading)
                {
                    subSubChapterId++;
                    subSubSubChapterId = 0;
                    paraComposer = new MainBodyHeadingParagraphComposer(paraEntity, string.Format("{0}.{1}.{2}", chapterId, subChapterId, subSubChapterId));
                }
                //Third level of chapter heading
                else if (paraEntity.HeadingStyle == MainBodyHeadingStyle.ThirdLevelHeading)
                {
                    subSubSubChapterId++;
                    paraComposer = new MainBodyHeadingParagraphComposer(paraEntity, string.Format("{0}.{1}.{2}.{3}", chapterId, subChapterId, subSubChapterId, subSubSubChapterId));
                }

                // Each heading is written here before any page break, so a break always follows
                // the heading that precedes it.
                paraComposer.Compose(ref sel);

                // Looking ahead puts the break between the current paragraph and a new chapter, so
                // each chapter after the first starts on a new page.
                int nextIndex = i + 1;
                if (nextIndex < paras.Count)
                {
                    if (paras[nextIndex].HeadingStyle == MainBodyHeadingStyle.ChapterHeading)
                    {
                        SelectionUtils.InsertPageBreak(ref sel, false);
                    }
                }
            }

            // This break closes the body and is inserted even when the list is empty.
            SelectionUtils.InsertPageBreak(ref sel, false);
        }
    }
}
