/*
 * Builds the Chinese title page at the selection, in order: a small right-aligned two-by-two
 * table, then a fixed line in large bold type, then the thesis title. A centred four-row table of
 * college, major, student and advisor follows, then the current year and month as plain text. A
 * section break ends the page. Runs of six, six, eight and four empty paragraphs space these
 * blocks vertically.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class TitlePageCnComposer : IComposable
    {
        private ThesisEntity.TitlePageCn page;

        public TitlePageCnComposer(ThesisEntity.TitlePageCn page)
        {
            this.page = page;
        }

        public void Compose(ref Microsoft.Office.Interop.Word.Selection sel)
        {
            object missing = SelectionUtils.MISSING;

            // 三线表的指定信息
            string[,] kvs = {
              {"学号 ：", "密级 ："},
              {page.StudentID, page.SecurityClassification }
            };
            // 设定三线表的第一列为右对齐, 第二列为居中对齐
            WdParagraphAlignment[] alignments = {
              WdParagraphAlignment.wdAlignParagraphRight,
              WdParagraphAlignment.wdAlignParagraphCenter
            };
            // 创建表格
            Microsoft.Office.Interop.Word.Table table = sel.Tables.Add(sel.Range, 2, 2, ref missing, ref missing);
            table.Rows.Alignment = WdRowAlignment.wdAlignRowRight;
            // 插入单元格内容
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 1; j <= 2; j++)
                {
                    var range = table.Rows[j].Cells[i].Range;
                    range.InsertBefore(kvs[i - 1, j - 1]);
                    range.ParagraphFormat.Alignment = alignments[i - 1];
                }
            }
            // Selecting the whole table lets one font setting reach every cell. The columns are
            // then fitted to their contents.
            table.Range.Select();
            sel.Font.Name = "黑体";
            sel.Font.Name = "Times New Roman";
            sel.Font.Size = 10.5f;
            table.Columns[1].AutoFit();
            table.Columns[2].AutoFit();
            // Collapsing to the end puts the insertion point after the table, and the reset stops
            // the table's font from carrying into the paragraphs that follow.
            SelectionUtils.Collapse(ref sel);
            SelectionUtils.ResetSelectionFormat(ref sel);

            SelectionUtils.TypeParagraph(ref sel, 6);
            sel.Font.Size = 26f;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            sel.TypeText("武汉大学本科毕业论文");
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 6);
            sel.Font.Name = "黑体";
            sel.Font.Size = 22f;
            sel.Font.Bold = 1;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            sel.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            sel.ParagraphFormat.LineSpacing = 32f;
            sel.TypeText(page.Title);
            sel.TypeParagraph();

            SelectionUtils.ResetSelectionFormat(ref sel);
            SelectionUtils.TypeParagraph(ref sel, 8);

            string[,] kvs2 = {
              {"院(系)名 称 ：", "专 业 名 称 ：", "学 生 姓 名 ：", "指 导 教 师 ：" },
              {page.CollegeName, page.MajorName, page.StudentName, page.DirectorInformation }
            };
            // 设定三线表的第一列为分散对齐, 第二列为居中对齐
            WdParagraphAlignment[] alignments2 = {
              WdParagraphAlignment.wdAlignParagraphDistribute,
              WdParagraphAlignment.wdAlignParagraphCenter
            };
            // 创建表格
            var table2 = sel.Tables.Add(sel.Range, 4, 2, ref missing, ref missing);
            table2.Rows.Alignment = WdRowAlignment.wdAlignRowCenter;
            // 插入单元格内容
            for (int i = 1; i <= 2; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    var range = table2.Rows[j].Cells[i].Range;
                    range.InsertBefore(kvs2[i - 1, j - 1]);
                    range.ParagraphFormat.Alignment = alignments2[i - 1];
                }
            }
            table2.Range.Select();
            sel.Font.Size = 15f;
            table2.Columns[1].AutoFit();
            table2.Columns[2].AutoFit();
            SelectionUtils.Collapse(ref sel);
            SelectionUtils.ResetSelectionFormat(ref sel);

            SelectionUtils.TypeParagraph(ref sel, 4);
            // InsertDate resets formatting itself, and the paragraph typed after it ends the date
            // line before the section break.
            InsertDate(ref sel);
            sel.TypeParagraph();
            SelectionUtils.InsertPageBreak(ref sel, true);
        }

		/// <summary>
		/// Inserts the current date in centred 18-point type and leaves the insertion point after
		/// it.
		/// </summary>
		private void InsertDate(ref Selection sel)
		{
			SelectionUtils.ResetSelectionFormat(ref sel);
            sel.Font.Size = 18f;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            // 插入日期
            object missing = SelectionUtils.MISSING;
			// Date picture for InsertDateTime; insertAsField false inserts plain text rather than a
			// field that would update later.
			object format = "EEEE年O月";
			object insertAsField = false;
			object dateTimeLanguage = WdDateLanguage.wdSimplifiedChinese;
			sel.InsertDateTime(ref format, ref insertAsField, ref missing, ref dateTimeLanguage, ref missing);
			SelectionUtils.Collapse(ref sel);
        }
    }
}
