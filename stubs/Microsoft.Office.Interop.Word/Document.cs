// Microsoft Word 的替身：Word 是宿主程序，此处无法运行，故以此代替。它不做排版，
// 只按 Word 的方式保存文本与段落格式，页码由分页符与分节符数出。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// 文档文本：\r 为段落标记，\a 为单元格结束，\f 为分页符或下一页分节符，各自结束一个段落；
    /// 每个结束符带有该段落的格式与样式。
    /// </summary>
    public class Document
    {
        private static readonly WdOutlineLevel[] TocLevels = { WdOutlineLevel.wdOutlineLevel1, WdOutlineLevel.wdOutlineLevel2, WdOutlineLevel.wdOutlineLevel3 };
        private readonly StringBuilder text = new StringBuilder("\r");
        // 与 text 逐字符对应：段落结束符处为其段落，其余为 null。
        private readonly List<Para> marks = new List<Para> { new Para() };
        // 所有 Range（选区也在内）都随其前方的编辑移动。
        private readonly List<Range> ranges = new List<Range>();

        internal Document(Application application)
        {
            Application = application;
            Sections = new Sections(this);
            Styles = new Styles();
            PageSetup = new PageSetup();
        }

        public Application Application { get; private set; }
        public Sections Sections { get; private set; }
        public Styles Styles { get; private set; }
        public PageSetup PageSetup { get; private set; }

        public Range Content
        {
            get { return Range(0, text.Length); }
        }

        public Range Range(int Start, int End)
        {
            var range = new Range(this, Start, End);
            ranges.Add(range);
            return range;
        }

        internal Para ParaAt(int position)
        {
            return marks[MarkAt(position)];
        }

        internal string Text(int start, int end)
        {
            return text.ToString(start, end - start);
        }

        /// <summary>
        /// 插入文本；新段落沿用插入处段落的格式与样式。
        /// </summary>
        internal void Insert(int at, string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            Para current = ParaAt(at);
            text.Insert(at, s);
            marks.InsertRange(at, s.Select(c => "\r\a\f".IndexOf(c) >= 0 ? current.Copy() : null));
            foreach (var r in ranges)
            {
                if (r.Start > at) r.Start += s.Length;
                if (r.End > at) r.End += s.Length;
            }
            Application.Refresh(this);
        }

        internal void Delete(int start, int end)
        {
            if (end <= start)
            {
                return;
            }
            text.Remove(start, end - start);
            marks.RemoveRange(start, end - start);
            Func<int, int> shift = x => x >= end ? x - (end - start) : Math.Min(x, start);
            foreach (var r in ranges)
            {
                r.Start = shift(r.Start);
                r.End = shift(r.End);
            }
            Application.Refresh(this);
        }

        /// <summary>
        /// 位置所在段落的结束符位置。
        /// </summary>
        internal int MarkAt(int position)
        {
            int i = Math.Max(0, Math.Min(position, text.Length - 1));
            while (marks[i] == null)
            {
                i++;
            }
            return i;
        }

        internal int ParaStart(int mark)
        {
            while (mark > 0 && marks[mark - 1] == null)
            {
                mark--;
            }
            return mark;
        }

        /// <summary>
        /// 与 [start, end) 相交的各段落的结束符位置；空范围得其所在段落。
        /// </summary>
        internal List<int> MarksIn(int start, int end)
        {
            var list = new List<int> { MarkAt(start) };
            while (list.Last() + 1 < Math.Min(end, text.Length))
            {
                list.Add(MarkAt(list.Last() + 1));
            }
            return list;
        }

        internal IEnumerable<Section> SectionList()
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (marks[i] != null && (marks[i].SectionBreak || i == text.Length - 1))
                {
                    yield return new Section(marks[i]);
                }
            }
        }

        /// <summary>
        /// 位置所在的页码：每个分页符、分节符开始新的一页；页脚设为重新编号的节从其起始页码数起。
        /// </summary>
        internal int PageAt(int position)
        {
            int page = SectionStartPage(0, 1);
            for (int i = 0; i < position; i++)
            {
                if (text[i] == '\f')
                {
                    page = marks[i].SectionBreak ? SectionStartPage(i + 1, page + 1) : page + 1;
                }
            }
            return page;
        }

        private int SectionStartPage(int start, int otherwise)
        {
            int i = start;
            while (i < text.Length - 1 && (marks[i] == null || !marks[i].SectionBreak))
            {
                i++;
            }
            var footer = marks[i].Footer;
            return footer != null && footer.PageNumbers.RestartNumberingAtSection ? footer.PageNumbers.StartingNumber : otherwise;
        }

        /// <summary>
        /// 在 at 处插入目录：大纲级别 1 至 3 的每个段落一行“文字\t页码”，级别越深缩进越多。
        /// </summary>
        internal Range InsertTableOfContents(int at)
        {
            var entries = new StringBuilder();
            var levels = new List<int>();
            for (int m = 0; m < text.Length; m++)
            {
                int level = marks[m] == null ? 0 : Array.IndexOf(TocLevels, marks[m].Format.OutlineLevel) + 1;
                if (level > 0)
                {
                    int start = ParaStart(m);
                    entries.Append(text.ToString(start, m - start)).Append('\t').Append(PageAt(m)).Append('\r');
                    levels.Add(level);
                }
            }
            Insert(at, entries.ToString());
            var result = Range(at, at + entries.Length);
            var entryMarks = MarksIn(result.Start, result.End);
            for (int k = 0; k < levels.Count; k++)
            {
                var format = marks[entryMarks[k]].Format;
                format.OutlineLevel = WdOutlineLevel.wdOutlineLevelBodyText;
                format.LeftIndent = 21f * (levels[k] - 1);
            }
            return result;
        }

        /// <summary>
        /// 窗口中显示的文本：一段一行，分页符、分节符单占一行，单元格以“|”分隔。
        /// </summary>
        internal string Render()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                sb.Append(c == '\r' ? "\r\n" : c == '\a' ? " | " : c == '\f' ? (marks[i].SectionBreak ? "\r\n======== 分节符（下一页） ========\r\n" : "\r\n-------- 分页符 --------\r\n") : c.ToString());
            }
            return sb.ToString();
        }
    }

    internal class Para
    {
        public ParagraphFormat Format = new ParagraphFormat();
        public Style Style;
        public bool SectionBreak;
        // 以此段落结束的节的页脚。
        public HeaderFooter Footer;

        public Para Copy()
        {
            return new Para { Format = Format.Duplicate, Style = Style };
        }
    }

    public class Sections
    {
        private readonly Document document;

        internal Sections(Document document)
        {
            this.document = document;
        }

        public Section First
        {
            get { return document.SectionList().First(); }
        }

        public Section Last
        {
            get { return document.SectionList().Last(); }
        }
    }

    public class Section
    {
        private readonly Para end;

        internal Section(Para end)
        {
            this.end = end;
        }

        public HeadersFooters Footers
        {
            get { return new HeadersFooters(end); }
        }
    }

    public class HeadersFooters
    {
        private readonly Para end;

        internal HeadersFooters(Para end)
        {
            this.end = end;
        }

        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            // Index is ignored in this stub, so each section has a single footer, whereas Word
            // keeps primary, first-page and even-page footers apart.
            get { return end.Footer ?? (end.Footer = new HeaderFooter()); }
        }
    }

    public class HeaderFooter
    {
        public HeaderFooter()
        {
            PageNumbers = new PageNumbers();
        }

        public PageNumbers PageNumbers { get; private set; }
        /// <summary>
        /// In this stub the value is only stored and affects neither footers nor page numbering. In
        /// Word, it makes the footer repeat the previous section's footer.
        /// </summary>
        public bool LinkToPrevious { get; set; }
    }

    /// <summary>
    /// 页脚中的页码；替身的页脚中没有插入页码，故枚举为空。
    /// </summary>
    public class PageNumbers : IEnumerable
    {
        public bool RestartNumberingAtSection { get; set; }
        public int StartingNumber { get; set; }
        public bool ShowFirstPageNumber { get; set; }

        public IEnumerator GetEnumerator()
        {
            return new PageNumber[0].GetEnumerator();
        }
    }

    public class PageNumber
    {
        public WdPageNumberAlignment Alignment { get; set; }

        public void Delete()
        {
        }
    }

    public class Styles
    {
        public Style Add(string Name, ref object Type)
        {
            // In this stub, Type is ignored and the style is kept in no collection, so each call
            // returns a new, separate style; Word adds the style to the document's styles.
            return new Style(Name);
        }
    }

    public class Style
    {
        private ParagraphFormat format = new ParagraphFormat();

        internal Style(string name)
        {
            NameLocal = name;
            Font = new Font();
        }

        public string NameLocal { get; private set; }
        public Font Font { get; private set; }

        public ParagraphFormat ParagraphFormat
        {
            get { return format; }
            set { format = value.Duplicate; }
        }
    }

    public class PageSetup
    {
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
    }

    public class Fields
    {
        private readonly Document document;

        internal Fields(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// 替身只生成目录域。
        /// </summary>
        public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
        {
            // Type, Text and PreserveFormatting are ignored. This stub always writes a plain-text
            // table of contents from outline levels 1 to 3 at the range's start, whereas Word
            // inserts a field of the given type using the given switches.
            return new Field(document, document.InsertTableOfContents(Range.Start));
        }
    }

    public class Field
    {
        private readonly Document document;

        internal Field(Document document, Range result)
        {
            this.document = document;
            Result = result;
        }

        public Range Result { get; private set; }

        /// <summary>
        /// 删除原有结果，按文档当前的标题重新生成目录。
        /// </summary>
        public void Update()
        {
            int start = Result.Start;
            document.Delete(start, Result.End);
            Result = document.InsertTableOfContents(start);
        }
    }
}
