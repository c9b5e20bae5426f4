/*
 * Produces the whole thesis in Microsoft Word. Begin attaches to a running Word instance or starts
 * one, opens a new visible document and sets its margins. It then creates four paragraph styles
 * and stores them, with the document's starting paragraph format, in static fields of
 * SelectionUtils. Only after that does it call Compose, which runs each section composer in turn
 * on one shared Selection, so each section is typed where the previous one stopped.
 */
using System;
using Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;
using System.Reflection;
using ThesisEntity;

namespace ThesisComposer
{
    /// <summary>
    /// 整个文档排版
    /// </summary>
    public class ThesisDocumentComposer : IComposable
    {
        private ThesisDocument document;

        public ThesisDocumentComposer(ThesisDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// 将数据插入Microsoft Word文档中，完成排版。
        /// </summary>
        /// <returns>True: 执行过程中没有错误发生。False: 执行过程中出现错误。</returns>
        public bool Begin()
        {
            // If Word cannot be reached, whether by attaching, starting a new instance or showing
            // its window, Begin returns false without opening a document.
            Application objApplication = null;
            try
            {
                // 尝试获取Word运行实例，如果已经运行。
                objApplication = (Application)Marshal.GetActiveObject("Word.Application");
            }
            catch (Exception)
            {
                // 尝试建立一个新的Word运行实例。
                try
                {
                    objApplication = new ApplicationClass();
                }
                catch (Exception)
                {
                    // 不行就返回
                    return false;
                }
            }

            if (objApplication == null)
            {
                return false;
            }


            try
            {
                objApplication.Visible = true;              // 设置为可见

                objApplication.WindowState = WdWindowState.wdWindowStateMaximize;      // 让窗口最大化。
            }
            catch (Exception)   // 如果出现错误则返回
            {
                return false;   
            }

            object visible = true;
            object missing = Missing.Value;
            // Documents.Add takes its optional arguments by reference. Missing.Value leaves the
            // template, new-template flag and document type at their defaults, and the fourth
            // argument makes the document visible.
            Document doc = objApplication.Documents.Add(ref missing, ref missing, ref missing, ref visible);

            Selection sel = doc.Application.Selection;

            // This is captured before any formatting is applied, so it holds the blank document's
            // starting paragraph format. Each style below copies a Duplicate of it rather than
            // sharing one object.
            SelectionUtils.DEFAULT_FORMAT = sel.ParagraphFormat.Duplicate;

            // 标准页边距
            doc.PageSetup.LeftMargin = objApplication.CentimetersToPoints(3.0f);
            doc.PageSetup.RightMargin = objApplication.CentimetersToPoints(3.0f);
            doc.PageSetup.TopMargin = objApplication.CentimetersToPoints(2.5f);
            doc.PageSetup.BottomMargin = objApplication.CentimetersToPoints(2.0f);

            object stylePara = WdStyleType.wdStyleTypeParagraph;

            // 初始化标题样式为“HEADER”
            Microsoft.Office.Interop.Word.Style sty1st = doc.Styles.Add("HEADER", ref stylePara);
            sty1st.ParagraphFormat = SelectionUtils.DEFAULT_FORMAT.Duplicate;
            sty1st.Font.Name = "黑体";
            sty1st.Font.Name = "Times New Roman";
            sty1st.Font.Size = 18;
            sty1st.ParagraphFormat.OutlineLevel = WdOutlineLevel.wdOutlineLevel1;
            sty1st.ParagraphFormat.LineUnitBefore = 0.8f;
            sty1st.ParagraphFormat.LineUnitAfter = 0.5f;
            sty1st.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

            SelectionUtils.HEADER_STYLE = sty1st;

            // 一级标题样式初始化
            Microsoft.Office.Interop.Word.Style sty2nd = doc.Styles.Add("HEADING1", ref stylePara);
            sty2nd.ParagraphFormat = SelectionUtils.DEFAULT_FORMAT.Duplicate;
            sty2nd.Font.Name = "黑体";
            sty2nd.Font.Name = "Times New Roman";
            sty2nd.Font.Size = 14;
            sty2nd.ParagraphFormat.OutlineLevel = WdOutlineLevel.wdOutlineLevel2;

            SelectionUtils.HEADING1_STYLE = sty2nd;

            // 二级标题样式初始化
            sty2nd = doc.Styles.Add("HEADING2", ref stylePara);
            sty2nd.ParagraphFormat = SelectionUtils.DEFAULT_FORMAT.Duplicate;
            sty2nd.Font.Name = "黑体";
            sty2nd.Font.Name = "Times New Roman";
            sty2nd.Font.Size = 12;
            sty2nd.ParagraphFormat.OutlineLevel = WdOutlineLevel.wdOutlineLevel3;
            sty2nd.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceDouble;

            SelectionUtils.HEADING2_STYLE = sty2nd;

            // 三级标题样式初始化
            Microsoft.Office.Interop.Word.Style sty3rd = doc.Styles.Add("HEADING3", ref stylePara);
            sty3rd.ParagraphFormat = SelectionUtils.DEFAULT_FORMAT.Duplicate;
            sty3rd.Font.Name = "黑体";
            sty3rd.Font.Name = "Times New Roman";
            sty3rd.Font.Size = 12;
            sty3rd.ParagraphFormat.OutlineLevel = WdOutlineLevel.wdOutlineLevelBodyText;
            sty3rd.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceDouble;

            SelectionUtils.HEADING3_STYLE = sty3rd;

            // Composition starts only after the selection, margins and shared styles are in place,
            // and Begin returns true once it finishes.
            Compose(ref sel);

            return true;

        }

        public void Compose(ref Selection sel)
        {
            // There is one switch per section, in the order of the comments. Index 5 controls both
            // the table-of-contents placeholder and its final composition. All are true, so every
            // section is written.
            bool[] flags = new bool[] { 
                true, // titlePageCn
                true, // titlePageEn
                true, // declarePage,
                true, // abstractPageCn
                true, // abstractPageEn
                true, // TOC
                true, // mainbody
                true, // references
                true // thanksPage
            };

            // The composer is created before any section so that the call at the table-of-contents
            // position and the final call after the thanks page both act on the same instance.
            TableOfContentsPageComposer tocComposer = new TableOfContentsPageComposer();

            // 标题页封面（中文）
            if (flags[0])
            {
                TitlePageCnComposer cpc_cn = new TitlePageCnComposer(document.TitlePageCn);
                cpc_cn.Compose(ref sel);
            }

            // 标题页封面（英文）
            if (flags[1])
            {
                TitlePageEnComposer cpc_en = new TitlePageEnComposer(document.TitlePageEn);
                cpc_en.Compose(ref sel);
            }

            // 声明
            if (flags[2])
            {
                DeclarationPageComposer dc = new DeclarationPageComposer();
                dc.Compose(ref sel);
            }

            // 摘要页（中文）
            if (flags[3])
            {
                AbstractPageCnComposer apcc = new AbstractPageCnComposer(document.AbstractPageCn);
                apcc.Compose(ref sel);

            }

            // 摘要页（英文）
            if (flags[4])
            {
                AbstractPageEnComposer apce = new AbstractPageEnComposer(document.AbstractPageEn);
                apce.Compose(ref sel);

            }

            if (flags[5])
            {
                tocComposer.PreHoldPlace(ref sel);
            }

            // 正文
            if (flags[6])
            {
                ThesisMainBodyComposer bodyc = new ThesisMainBodyComposer(document.MainBody);
                bodyc.Compose(ref sel);
            }

            // 参考文献
            if (flags[7])
            {
                ReferencesPageComposer refc = new ReferencesPageComposer(document.ReferencesPage);
                refc.Compose(ref sel);
            }

            // 致谢辞
            if (flags[8])
            {
                ThanksPageComposer thanksc = new ThanksPageComposer(document.ThanksPage);
                thanksc.Compose(ref sel);
            }

            // 目录
            if (flags[5])
            {
                tocComposer.Compose(ref sel);
            }
        }


    }
}
