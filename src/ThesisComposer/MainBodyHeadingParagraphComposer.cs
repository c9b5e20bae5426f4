/*
 * Writes one main-body heading into Word at the selection. It picks a style from the paragraph's
 * heading level, then types the caller-supplied ordinal and the title as one paragraph. Only when
 * content is present does it type that content as a separate paragraph with a first-line indent.
 */
using System;
using Microsoft.Office.Interop.Word;
using ThesisEntity;

namespace ThesisComposer
{
    public class MainBodyHeadingParagraphComposer : IComposable
    {
        private ThesisEntity.MainBodyHeadingParagraph paragraph;
        private String headingOrdinalNumber;
		
		public MainBodyHeadingParagraphComposer(ThesisEntity.MainBodyHeadingParagraph paragraph, String headingOrdinalNumber)
		{
			this.paragraph = paragraph;
            this.headingOrdinalNumber = headingOrdinalNumber;
		}

        /// <summary>
        /// 插入“序号 标题”，使用其级别的样式；有正文时，正文另起一段，首行缩进。
        /// </summary>
        public void Compose(ref Selection sel)
        {
            // Third-level headings, and any level not matched below, keep this third-level style.
            object style = SelectionUtils.HEADING3_STYLE;
            switch (paragraph.HeadingStyle)
            {
                case MainBodyHeadingStyle.ChapterHeading:
                    style = SelectionUtils.HEADER_STYLE;
                    break;
                case MainBodyHeadingStyle.FirstLevelHeading:
                    style = SelectionUtils.HEADING1_STYLE;
                    break;
                case MainBodyHeadingStyle.SecondLevelHeading:
                    style = SelectionUtils.HEADING2_STYLE;
                    break;
            }
            // 标题
            sel.set_Style(ref style);
            // A single space joins number and title, so "2.1" and "Method" give "2.1 Method". The
            // ordinal comes from the caller, not from this class.
            sel.TypeText(headingOrdinalNumber + " " + paragraph.Title);
            sel.TypeParagraph();

            // 正文
            if (!String.IsNullOrEmpty(paragraph.Content))
            {
                SelectionUtils.ApplyFormatNormalContentTextWithFirstLineIndent(ref sel);
                sel.TypeText(paragraph.Content);
                sel.TypeParagraph();
            }
        }
    }
}
