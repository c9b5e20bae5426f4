/*
 * Reserves a spot for the table of contents and fills it in later. PreHoldPlace types an empty
 * paragraph, records its position and ends the section. Compose, which is meant to run once after
 * later content exists, first sets up the footers. It restarts page numbering at 1 in whichever
 * section is last and removes page numbers from the first section. It then returns to the recorded
 * position to insert a title and a TOC field, reformats the field's entries and refreshes it. A
 * second call throws.
 */
using Microsoft.Office.Interop.Word;
using System;

namespace ThesisComposer
{
    public class TableOfContentsPageComposer : IComposable
    {
        private int pageStart;
        private bool fresh = true;

        public TableOfContentsPageComposer()
        {
        }

        public void PreHoldPlace(ref Selection sel)
        {
            SelectionUtils.ResetSelectionFormat(ref sel);
            sel.TypeParagraph();
            // After TypeParagraph the insertion point sits just past the new paragraph mark, so
            // subtracting one gives the position of that empty paragraph, where Compose later
            // inserts.
            pageStart = sel.Start - 1;
            SelectionUtils.InsertPageBreak(ref sel, true);
        }

        public void Compose(ref Selection sel)
        {
            if (!fresh)
            {
                throw new InvalidOperationException("状态无效, 该对象已经执行过一次 Compose 操作");
            }
            // 修正页码
            Microsoft.Office.Interop.Word.Section sec = sel.Document.Sections.Last;
            Microsoft.Office.Interop.Word.HeaderFooter headerFooter = sec.Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
            headerFooter.PageNumbers.RestartNumberingAtSection = true;
            headerFooter.PageNumbers.StartingNumber = 1;
            headerFooter.PageNumbers.ShowFirstPageNumber = true;
            // Unlinking keeps these footer settings from being shared with the previous section's
            // footer.
            headerFooter.LinkToPrevious = false;

            foreach (PageNumber pn in headerFooter.PageNumbers)
            {
                pn.Alignment = WdPageNumberAlignment.wdAlignPageNumberCenter;
            }

            sec = sel.Document.Sections.First;
            headerFooter = sec.Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
            foreach (PageNumber pn in headerFooter.PageNumbers)
            {
                pn.Delete();
            }

            // 插入“目录”
            SelectionUtils.ResetSelectionFormat(ref sel);
            object missing = SelectionUtils.MISSING;
            // Jumps back to the reserved spot, so the title and field typed below land before the
            // section break that PreHoldPlace inserted.
            sel.Document.Range(pageStart, pageStart).Select();
            SelectionUtils.ApplyFormatHeaderAsNormalContent(ref sel);
            sel.TypeText("目　　录");
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            object tocFieldType = WdFieldType.wdFieldTOC;
            Field field = sel.Fields.Add(sel.Range, ref tocFieldType, ref missing, ref missing);
            Range tocRange = field.Result;
            tocRange.Font.Name = "宋体";
            tocRange.Font.Name = "Times New Roman";
            tocRange.Font.Size = 12f;
            tocRange.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            tocRange.ParagraphFormat.LineSpacing = 23.0f;
            // 目录格式调整
            // 首先为自定义等级的标题字体设置为正确的样式
            foreach (Microsoft.Office.Interop.Word.Paragraph p in tocRange.Paragraphs)
            {
                // Entries with zero left indent are treated as top-level entries.
                if (p.LeftIndent == 0f)
                {
                    // 是第一级标题
                    object unit = WdUnits.wdCharacter;
                    p.Range.Select();
                    sel.Collapse(ref missing);
                    // The cursor moves to just before the entry's paragraph mark, and the three
                    // backspaces remove the three characters before it. For an entry of 10
                    // characters including the mark, the cursor moves 9 right and characters 7 to
                    // 9 are deleted.
                    object count = p.Range.Text.Length - 1;
                    sel.MoveRight(ref unit, ref count, ref missing);
                    sel.TypeBackspace();
                    sel.TypeBackspace();
                    sel.TypeBackspace();
                    p.Range.ParagraphFormat = SelectionUtils.DEFAULT_FORMAT.Duplicate;
                    p.Range.Font.Name = "黑体";
                    p.Range.Font.Name = "Times New Roman";
                    p.Range.Font.Size = 14f;
                }
            }
            // 更新目录
            field.Update();
            SelectionUtils.Collapse(ref sel);
            // fresh is cleared only after the whole sequence succeeds, so an exception partway
            // through leaves the object callable again.
            fresh = false;
        }
    }
}
