// Microsoft Word 的替身：Word 是宿主程序，此处无法运行，故以此代替。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// 文档中的一段 [Start, End)，随其前方的编辑移动。
    /// </summary>
    public class Range
    {
        internal readonly Document document;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            Start = start;
            End = end;
            Font = new Font();
        }

        public int Start { get; set; }
        public int End { get; set; }
        public Font Font { get; private set; }

        public string Text
        {
            get { return document.Text(Start, End); }
        }

        /// <summary>
        /// 读取得到首段的格式，对其赋值作用于范围内的每个段落。
        /// </summary>
        public ParagraphFormat ParagraphFormat
        {
            get
            {
                // Where paragraphs differ, this stub returns the first paragraph's value, whereas
                // Word returns wdUndefined for that property.
                var formats = document.MarksIn(Start, End).Select(m => document.ParaAt(m).Format).ToList();
                var format = formats[0].Duplicate;
                format.targets = formats;
                return format;
            }
            set
            {
                foreach (int m in document.MarksIn(Start, End))
                {
                    document.ParaAt(m).Format = value.Duplicate;
                }
            }
        }

        public List<Paragraph> Paragraphs
        {
            get { return document.MarksIn(Start, End).Select(m => new Paragraph(document.Range(document.ParaStart(m), m + 1))).ToList(); }
        }

        public void InsertBefore(string Text)
        {
            int at = Start;
            document.Insert(at, Text);
            // Insert shifts only range ends that lie after at, so an empty range stays empty here.
            // In Word, InsertBefore expands the range to cover the new text.
            Start = at;
        }

        public void Select()
        {
            document.Application.Selection.SetRange(Start, End);
        }
    }

    public class Paragraph
    {
        internal Paragraph(Range range)
        {
            Range = range;
        }

        public Range Range { get; private set; }

        public float LeftIndent
        {
            get { return Range.ParagraphFormat.LeftIndent; }
        }

        public object get_Style()
        {
            return Range.document.ParaAt(Range.Start).Style;
        }
    }

    public class Selection
    {
        private readonly Range range;

        internal Selection(Document document)
        {
            range = document.Range(0, 0);
            Font = new Font();
        }

        public Document Document
        {
            get { return range.document; }
        }

        public int Start
        {
            get { return range.Start; }
        }

        public int End
        {
            get { return range.End; }
        }

        public Font Font { get; private set; }

        public Range Range
        {
            get { return Document.Range(Start, End); }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return range.ParagraphFormat; }
            set { range.ParagraphFormat = value; }
        }

        public Tables Tables
        {
            get { return new Tables(Document); }
        }

        public Fields Fields
        {
            get { return new Fields(Document); }
        }

        internal void SetRange(int start, int end)
        {
            range.Start = start;
            range.End = end;
        }

        /// <summary>
        /// 在 Start 处插入文本，插入点移到文本之后；null 不插入任何内容。
        /// </summary>
        public void TypeText(string Text)
        {
            // In this stub a non-empty selection is never replaced; the text goes in before it,
            // which Word does only when ReplaceSelection is off.
            int at = Start + (Text ?? "").Length;
            Document.Insert(Start, Text);
            SetRange(at, at);
        }

        public void TypeParagraph()
        {
            TypeText("\r");
        }

        public void TypeBackspace()
        {
            // Always deletes the character before Start, even when text is selected, whereas Word
            // then deletes the selected text instead.
            if (Start > 0)
            {
                Document.Delete(Start - 1, Start);
            }
        }

        public void InsertBreak(ref object Type)
        {
            int at = Start;
            TypeText("\f");
            Document.ParaAt(at).SectionBreak = (WdBreakType)Type == WdBreakType.wdSectionBreakNextPage;
        }

        /// <summary>
        /// 方向为 wdCollapseEnd 时折叠到末尾，否则（包括 Missing）折叠到开头。
        /// </summary>
        public void Collapse(ref object Direction)
        {
            int to = Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd ? End : Start;
            SetRange(to, to);
        }

        public void MoveRight(ref object Unit, ref object Count, ref object Extend)
        {
            // Unit and Extend are ignored in this stub. The move is always by characters and the
            // selection always collapses, whereas Word extends the selection when Extend is
            // wdExtend.
            int to = Math.Min(End + (int)Count, Document.Content.End - 1);
            SetRange(to, to);
        }

        /// <summary>
        /// 把段落样式设于选区中的段落：段落格式取样式的副本，字体取样式的字体。
        /// </summary>
        public void set_Style(ref object Style)
        {
            var style = (Style)Style;
            foreach (int m in Document.MarksIn(Start, End))
            {
                Document.ParaAt(m).Format = style.ParagraphFormat.Duplicate;
                Document.ParaAt(m).Style = style;
            }
            Font.Name = style.Font.Name;
            Font.Size = style.Font.Size;
            Font.Bold = style.Font.Bold;
        }

        /// <summary>
        /// 以文本插入今天的日期。语言为简体中文时，"EEEE" 为中文数字的年，"O" 为中文数字的月；
        /// 其余按美国英语，这两个代码原样保留。
        /// </summary>
        public void InsertDateTime(ref object DateTimeFormat, ref object InsertAsField, ref object InsertAsFullWidth, ref object DateLanguage, ref object CalendarType)
        {
            const string digits = "〇一二三四五六七八九";
            // InsertAsField, InsertAsFullWidth and CalendarType are ignored in this stub, so the
            // date is always plain text, never a DATE field as Word inserts when InsertAsField is
            // true.
            string format = (string)DateTimeFormat;
            DateTime today = DateTime.Today;
            string year = string.Concat(today.Year.ToString().Select(c => digits[c - '0']));
            string month = today.Month < 10 ? digits[today.Month].ToString() : "十" + (today.Month > 10 ? digits[today.Month - 10].ToString() : "");
            TypeText((WdDateLanguage)DateLanguage == WdDateLanguage.wdSimplifiedChinese ? format.Replace("EEEE", year).Replace("O", month) : today.ToString(format, CultureInfo.GetCultureInfo("en-US")));
        }
    }

    public class ParagraphFormat
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();
        // 由 Range.ParagraphFormat 读出时，赋值同时作用于这些段落的格式。
        internal List<ParagraphFormat> targets = new List<ParagraphFormat>();

        private T Get<T>(string name, T otherwise = default(T))
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : otherwise;
        }

        private void Set(string name, object value)
        {
            values[name] = value;
            foreach (var target in targets)
            {
                target.values[name] = value;
            }
        }

        public WdParagraphAlignment Alignment { get { return Get<WdParagraphAlignment>("Alignment"); } set { Set("Alignment", value); } }
        public WdOutlineLevel OutlineLevel { get { return Get("OutlineLevel", WdOutlineLevel.wdOutlineLevelBodyText); } set { Set("OutlineLevel", value); } }
        public float LeftIndent { get { return Get<float>("LeftIndent"); } set { Set("LeftIndent", value); } }
        public float LineUnitBefore { get { return Get<float>("LineUnitBefore"); } set { Set("LineUnitBefore", value); } }
        public float LineUnitAfter { get { return Get<float>("LineUnitAfter"); } set { Set("LineUnitAfter", value); } }
        public WdLineSpacing LineSpacingRule { get { return Get<WdLineSpacing>("LineSpacingRule"); } set { Set("LineSpacingRule", value); } }
        public float LineSpacing { get { return Get<float>("LineSpacing"); } set { Set("LineSpacing", value); } }

        public void IndentFirstLineCharWidth(short Count)
        {
            Set("CharacterUnitFirstLineIndent", (float)Count);
        }

        public ParagraphFormat Duplicate
        {
            get { return new ParagraphFormat { values = new Dictionary<string, object>(values) }; }
        }
    }

    public class Font
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public int Bold { get; set; }
    }

    public class Tables
    {
        private readonly Document document;

        internal Tables(Document document)
        {
            this.document = document;
        }

        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored in this stub, whereas Word uses
            // them to decide how the new table's columns are sized.
            return new Table(document, Range.Start, NumRows, NumColumns);
        }
    }

    /// <summary>
    /// 表格：每个单元格以 \a 结束，每行以 \r 结束。
    /// </summary>
    public class Table
    {
        internal Table(Document document, int at, int rows, int columns)
        {
            document.Insert(at, string.Concat(Enumerable.Repeat(new string('\a', columns) + "\r", rows)));
            Range = document.Range(at, at + rows * (columns + 1));
            var cells = new Range[rows, columns];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    int cell = at + r * (columns + 1) + c;
                    cells[r, c] = document.Range(cell, cell + 1);
                }
            }
            Rows = new Rows { cells = cells };
            Columns = new Columns();
        }

        public Range Range { get; private set; }
        public Rows Rows { get; private set; }
        public Columns Columns { get; private set; }
    }

    public class Rows
    {
        internal Range[,] cells;

        public WdRowAlignment Alignment { get; set; }

        public Row this[int Index]
        {
            get { return new Row { Cells = new Cells { cells = cells, row = Index - 1 } }; }
        }
    }

    public class Row
    {
        public Cells Cells { get; internal set; }
    }

    public class Cells
    {
        internal Range[,] cells;
        internal int row;

        public Cell this[int Index]
        {
            get { return new Cell { Range = cells[row, Index - 1] }; }
        }
    }

    public class Cell
    {
        public Range Range { get; internal set; }
    }

    /// <summary>
    /// 替身不排版，AutoFit 不改变文本。
    /// </summary>
    public class Columns
    {
        public Column this[int Index]
        {
            get { return new Column(); }
        }
    }

    public class Column
    {
        public void AutoFit()
        {
        }
    }
}
