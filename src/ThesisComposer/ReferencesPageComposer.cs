/*
 * Writes the references page: a heading, then each stored reference as its own numbered paragraph,
 * then a page break.
 */
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class ReferencesPageComposer : IComposable
    {
        private ThesisEntity.ReferencesPage page;

        public ReferencesPageComposer(ThesisEntity.ReferencesPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// 插入标题“参考文献”，再按加入的顺序逐条插入“[序号] 文献”，各占一段。
        /// </summary>
        public void Compose(ref Selection sel)
        {
            // 标题
            sel.set_Style(ref SelectionUtils.HEADER_STYLE);
            sel.TypeText("参考文献");
            sel.TypeParagraph();

            SelectionUtils.ApplyFormatNormalContentText(ref sel);
            for (int i = 0; i < page.References.Count; i++)
            {
                // Numbers are one-based list positions, so the third entry becomes "[3] ...". An
                // empty list yields the heading and the break only.
                sel.TypeText(string.Format("[{0}] {1}", i + 1, page.References[i]));
                sel.TypeParagraph();
            }

            // 只分页不分节：参考文献与致谢留在正文的最后一节中，页码接着正文编排。
            SelectionUtils.InsertPageBreak(ref sel, false);
        }
    }
}
