/*
 * Shared formatting helpers and boxed Word constants for the composers. The object fields exist
 * because the Word interop methods take their arguments by ref, so each constant is boxed once
 * here and passed by reference. DEFAULT_FORMAT and the four style fields start null and must hold
 * a paragraph format and styles before any helper or composer uses them. Every format helper here
 * begins with ResetSelectionFormat, which copies DEFAULT_FORMAT onto the selection.
 */
using Microsoft.Office.Interop.Word;
using System.Reflection;

namespace ThesisComposer
{
    class SelectionUtils
    {
        public static object MISSING = Missing.Value;
        public static object COLLAPSE_DIRECTION_END = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
        public static object SECTION_BREAK_NEXT_PAGE = Microsoft.Office.Interop.Word.WdBreakType.wdSectionBreakNextPage;
        public static object PAGE_BREAK = WdBreakType.wdPageBreak;
        public static ParagraphFormat DEFAULT_FORMAT;
        public static object HEADER_STYLE;
        public static object HEADING1_STYLE;
        public static object HEADING2_STYLE;
        public static object HEADING3_STYLE;

        public static void Collapse(ref Selection sel)
        {
            // Collapsing to the end leaves an insertion point after whatever was just inserted, so
            // the next typing appends instead of replacing it.
            sel.Collapse(ref COLLAPSE_DIRECTION_END);
        }

        /// <summary>
        /// Formatting is reset first so the break does not carry the previous paragraph's settings.
        /// sectionBreak true starts a new section on the next page, while false only starts a new
        /// page.
        /// </summary>
        public static void InsertPageBreak(ref Microsoft.Office.Interop.Word.Selection sel, bool sectionBreak)
        {
            ResetSelectionFormat(ref sel);
            if (sectionBreak)
            {
                sel.InsertBreak(ref SECTION_BREAK_NEXT_PAGE);
            }
            else
            {
                sel.InsertBreak(ref PAGE_BREAK);
            }
            Collapse(ref sel);
        }

        public static void ResetSelectionFormat(ref Selection sel)
        {
            sel.ParagraphFormat = DEFAULT_FORMAT.Duplicate;
            // The Chinese font is set first and the Latin font second, so Word keeps the first for
            // East Asian characters and uses the second for Latin text.
            sel.Font.Name = "宋体";
            sel.Font.Name = "Times New Roman";
            sel.Font.Size = 12;
            sel.Font.Bold = 0;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
        }

        public static void ApplyFormatNormalContentText(ref Microsoft.Office.Interop.Word.Selection sel)
        {
            ResetSelectionFormat(ref sel);
            sel.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            sel.ParagraphFormat.LineSpacing = 23f;
        }

        public static void ApplyFormatNormalContentTextWithFirstLineIndent(ref Microsoft.Office.Interop.Word.Selection sel)
        {
            ResetSelectionFormat(ref sel);
            sel.ParagraphFormat.IndentFirstLineCharWidth(2);
            sel.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            sel.ParagraphFormat.LineSpacing = 23f;
        }

        public static void ApplyFormatHeaderAsNormalContent(ref Selection sel)
        {
            ResetSelectionFormat(ref sel);
            sel.Font.Name = "黑体";
            sel.Font.Name = "Times New Roman";
            sel.Font.Size = 18f;
            // Marks the paragraph as body text rather than an outline heading, even though it is
            // formatted like a heading.
            sel.ParagraphFormat.OutlineLevel = WdOutlineLevel.wdOutlineLevelBodyText;
            sel.ParagraphFormat.LineUnitBefore = 0.8f;
            sel.ParagraphFormat.LineUnitAfter = 0.5f;
            sel.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
        }

        public static void TypeParagraph(ref Selection sel, short count)
        {
            // A count of zero or less types nothing.
            for (short i = 0; i < count; i++)
            {
                sel.TypeParagraph();
            }
        }
    }
}
