/*
 * Writes the fixed declaration page and takes no thesis data, since both texts are constant
 * fields. The page has blank paragraphs for vertical spacing, a large bold centred title, and the
 * declaration text at 14 points with exact 23-point line spacing and a two-character first-line
 * indent. After more blank lines it adds a signature and date line, then a page break.
 */
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    /// <summary>
    /// 声明排版
    /// </summary>
    public class DeclarationPageComposer : IComposable
    {
        /// <summary>
        /// 声明正文
        /// </summary>
        private string declarationContent = @"本人呈交的学位论文，是在导师的指导下，独立进行研究工作所取得的成果，所有数据、图片资料真实可靠。尽我所知，除文中已经注明引用的内容外，本学位论文的研究成果不包含他人享有著作权的内容。对本论文所涉及的研究工作做出贡献的其他个人和集体，均已在文中以明确的方式标明。本学位论文的知识产权归属于培养单位。";

        /// <summary>
        /// 签名和日期
        /// </summary>
        private string signatureAndDate = @"本人签名：_________________      日期：_________________";

        /// <summary>
        /// 类构造函数
        /// </summary>
        public DeclarationPageComposer()
        {
        }

        /// <summary>
        /// 插入声明排版
        /// </summary>
        /// <param name="sel">Word.Selection对象</param>
        public void Compose(ref Microsoft.Office.Interop.Word.Selection sel)
        {
            // 重置格式，并插入空段落。
            SelectionUtils.ResetSelectionFormat(ref sel);
            // Five empty paragraphs push the title down the page, and the later counts of 2 and 7
            // space the body and the signature line the same way.
            SelectionUtils.TypeParagraph(ref sel, 5);

            // 插入标题“郑重声明”
            sel.Font.Size = 22;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.LineUnitBefore = 0.8f;
            sel.ParagraphFormat.LineUnitAfter = 0.5f;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            sel.TypeText("郑 重 声 明");
            sel.TypeParagraph();

            // 重新设置格式并添加空段落
            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 2);

            sel.Font.Size = 14;
            sel.ParagraphFormat.IndentFirstLineCharWidth(2);
            sel.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            sel.ParagraphFormat.LineSpacing = 23f;
            sel.TypeText(declarationContent);

            // No reset happens between the body and the signature line, so the body's size, indent
            // and spacing are still set when the signature line is typed.
            SelectionUtils.TypeParagraph(ref sel, 7);
            sel.TypeText(signatureAndDate);

            SelectionUtils.InsertPageBreak(ref sel, true);
        }
    }
}
