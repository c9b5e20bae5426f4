/*
 * Writes the English abstract page at the Word selection in the same sequence as the Chinese page:
 * heading, indented abstract text, blank paragraph, bold keyword label with the keywords, then a
 * page break.
 */
using ThesisEntity;
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    /// <summary>
    /// 摘要及关键词（英文）排版
    /// </summary>
    public class AbstractPageEnComposer : IComposable
    {
        private ThesisEntity.AbstractPage page;

        public AbstractPageEnComposer(ThesisEntity.AbstractPage page)
        {
            this.page = page;
        }

        public void Compose(ref Selection sel)
        {
            // The heading is formatted directly here as 18-point bold Times New Roman, centred,
            // with 0.8 lines of space before and 0.5 after.
            SelectionUtils.ResetSelectionFormat(ref sel);
            sel.Font.Name = "Times New Roman";
            sel.Font.Size = 18;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.LineUnitBefore = 0.8f;
            sel.ParagraphFormat.LineUnitAfter = 0.5f;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

            // 标题
            sel.TypeText("ABSTRACT");
            sel.TypeParagraph();

            SelectionUtils.ApplyFormatNormalContentTextWithFirstLineIndent(ref sel);

            // 正文
            sel.TypeText(page.Content);
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            sel.TypeParagraph();

            // 关键词
            sel.Font.Bold = 1;
            sel.TypeText("Key words: ");
            // Keywords are joined with "; ", so ["A", "B"] becomes "A; B". An empty list leaves
            // only the bold label.
            if (page.Keywords.Count > 0)
            {
                sel.Font.Name = "Times New Roman";
                sel.Font.Bold = 0;
                sel.TypeText(page.Keywords[0]);
                for (int i = 1; i < page.Keywords.Count; i++)
                {
                    sel.TypeText("; " + page.Keywords[i]);
                }

            }

            SelectionUtils.InsertPageBreak(ref sel, true);
        }
    }
}
