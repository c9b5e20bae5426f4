/*
 * Writes the acknowledgements heading in the shared header style, then the stored text as one
 * first-line-indented paragraph. No paragraph mark or break follows the text.
 */
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class ThanksPageComposer : IComposable
    {
        private ThesisEntity.ThanksPage page;

        public ThanksPageComposer(ThesisEntity.ThanksPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// 插入标题“致　　谢”与致谢正文；这是最后一页，其后不再插入任何内容。
        /// </summary>
        public void Compose(ref Selection sel)
        {
            // 标题
            sel.set_Style(ref SelectionUtils.HEADER_STYLE);
            sel.TypeText("致　　谢");
            sel.TypeParagraph();

            // 正文
            SelectionUtils.ApplyFormatNormalContentTextWithFirstLineIndent(ref sel);
            sel.TypeText(page.Content);
        }
    }
}
