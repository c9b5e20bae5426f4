// Microsoft Word 的替身：Word 是宿主程序，此处无法运行，故只列出 src/ 用到的枚举成员。
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Apart from WdOutlineLevel, members here count up from zero. In Word, for example,
    /// wdCollapseEnd is 0 and wdCollapseStart is 1.
    /// </summary>
    public enum WdParagraphAlignment { wdAlignParagraphLeft, wdAlignParagraphCenter, wdAlignParagraphRight, wdAlignParagraphDistribute }
    public enum WdLineSpacing { wdLineSpaceSingle, wdLineSpaceDouble, wdLineSpaceExactly }
    public enum WdOutlineLevel { wdOutlineLevel1 = 1, wdOutlineLevel2, wdOutlineLevel3, wdOutlineLevelBodyText = 10 }
    public enum WdStyleType { wdStyleTypeParagraph }
    public enum WdCollapseDirection { wdCollapseStart, wdCollapseEnd }
    public enum WdBreakType { wdPageBreak, wdSectionBreakNextPage }
    public enum WdRowAlignment { wdAlignRowLeft, wdAlignRowCenter, wdAlignRowRight }
    public enum WdDateLanguage { wdEnglishUS, wdSimplifiedChinese }
    public enum WdWindowState { wdWindowStateNormal, wdWindowStateMaximize }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary }
    public enum WdPageNumberAlignment { wdAlignPageNumberCenter }
    public enum WdFieldType { wdFieldTOC }
    public enum WdUnits { wdCharacter }
}
