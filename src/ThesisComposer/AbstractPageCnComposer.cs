/*
 * Writes the Chinese abstract page at the Word selection: the title in header formatting, the
 * abstract text with a first-line indent, a blank paragraph, a bold keyword label followed by the
 * keywords, and then a page break.
 */
using ThesisEntity;
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    /// <summary>
    /// 摘要及关键词（中文）排版
    /// </summary>
    public class AbstractPageCnComposer : IComposable
    {
        private ThesisEntity.AbstractPage page;

        public AbstractPageCnComposer(ThesisEntity.AbstractPage page)
        {
            this.page = page;
        }

        public void Compose(ref Selection sel)
        {
            SelectionUtils.ApplyFormatHeaderAsNormalContent(ref sel);
            // 标题
            sel.TypeText("摘　　要");
            sel.TypeParagraph();
            SelectionUtils.ApplyFormatNormalContentTextWithFirstLineIndent(ref sel);

            // 正文
            sel.TypeText(page.Content);
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            sel.TypeParagraph();

            // 关键词
            sel.Font.Name = "黑体";
            sel.Font.Bold = 1;
            sel.TypeText("关键词：");
            // Keywords must be non-null, and an empty list leaves only the label. Keywords are
            // joined with a full-width semicolon, so ["A", "B", "C"] is typed as A；B；C.
            if (page.Keywords.Count > 0)
            {
                sel.Font.Name = "宋体";
                sel.Font.Name = "Times New Roman";
                sel.Font.Bold = 0;
                sel.TypeText(page.Keywords[0]);
                for (int i = 1; i < page.Keywords.Count; i++)
                {
                    sel.TypeText("；" + page.Keywords[i]);
                }
            
            }

            SelectionUtils.InsertPageBreak(ref sel, true);
        }
    }
}
