/*
 * Writes the English cover page at the Word selection: two bold centred heading lines, the thesis
 * title, a two-column table pairing labels with the college, major, student and director values,
 * the current month and year, and a page break. Blank paragraphs between blocks set the vertical
 * layout, and formatting is reset before each block.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    /// <summary>
    /// 英文标题页排版
    /// </summary>
    public class TitlePageEnComposer : IComposable
    {
        private ThesisEntity.TitlePageEn page;
        public TitlePageEnComposer(ThesisEntity.TitlePageEn page)
        {
            this.page = page;
        }

        public void Compose(ref Selection sel)
        {
            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 4);

            sel.Font.Size = 22;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            sel.TypeText("BACHELOR'S DEGREE THESIS");
            sel.TypeParagraph();
            sel.TypeText("OF EVVIVIA UNIVERSITY");
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 7);
            sel.Font.Size = 22;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            sel.TypeText(page.Title);
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 6);


            // The first index selects the column and the second the row, so text[0, j] is a label
            // and text[1, j] is its value.
            string[,] text = new string[,]{
                {"College     ：", "Subject     ：", "Name      ：", "Directed by ："},
                {page.CollegeName, page.MajorName, page.StudentName, page.DirectorInformation}
           };

           WdParagraphAlignment[] alignments = new WdParagraphAlignment[] { 
            WdParagraphAlignment.wdAlignParagraphDistribute, 
            WdParagraphAlignment.wdAlignParagraphCenter
            };

           object missing = SelectionUtils.MISSING;
           Table tb = sel.Tables.Add(sel.Range, 4, 2, ref missing, ref missing);
           tb.Rows.Alignment = WdRowAlignment.wdAlignRowCenter;


           // Word rows and cells are indexed from 1, so the loops subtract 1 for the arrays. For
           // example, with i = 2 and j = 3, row 3 of column 2 receives text[1, 2], the student
           // name, centred. Column 1 labels use distributed alignment.
           for (int i = 1; i <= 2; i++)
           {
               for (int j = 1; j <= 4; j++)
               {
                   Microsoft.Office.Interop.Word.Range cellRange = tb.Rows[j].Cells[i].Range;
                   cellRange.InsertBefore(text[i - 1, j - 1]);
                   cellRange.ParagraphFormat.Alignment = alignments[i - 1];
               }
           }

            // Selecting the whole table applies 14-point text to every cell at once, and the
            // selection is collapsed before typing continues.
            tb.Range.Select();
            sel.Font.Size = 14;
            tb.Columns[1].AutoFit();
            tb.Columns[2].AutoFit();

            SelectionUtils.Collapse(ref sel);
            SelectionUtils.ResetSelectionFormat(ref sel);
           
           SelectionUtils.TypeParagraph(ref sel, 4);

           InsertDate(ref sel);
           sel.TypeParagraph();

           SelectionUtils.InsertPageBreak(ref sel, true); 
        }

        /// <summary>
        /// Types the current date as plain text rather than a field, as a full English month name
        /// and four-digit year, centred at 18 points.
        /// </summary>
        private void InsertDate(ref Selection sel)
        {
            SelectionUtils.ResetSelectionFormat(ref sel);
            sel.Font.Size = 18;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            object missing = SelectionUtils.MISSING;
            object format = "MMMM yyyy";
            object insertAsField = false;
            object language = WdDateLanguage.wdEnglishUS;
            sel.InsertDateTime(ref format, ref insertAsField, ref missing, ref language, ref missing);
            SelectionUtils.Collapse(ref sel);
        }
    }
}
