/*
 * Composes one fully filled thesis once per test class and checks the resulting Word text page by
 * page, where \r ends a paragraph, \a follows each table cell and \f marks a page break. All tests
 * share the ComposedThesis fixture. Its Text string is captured right after composition, so tests
 * that compose an empty thesis again through Compose do not change it.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Office.Interop.Word;
using ThesisComposer;
using ThesisEntity;
using Xunit;

// 替身 Word 的窗口与 SelectionUtils 的样式都是进程内共享的，测试逐个运行。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Thesis.Tests
{
    /// <summary>
    /// 一篇填写完整的论文，经 ThesisDocumentComposer.Begin() 排版一次，供各测试读取。
    /// </summary>
    public class ComposedThesis
    {
        public readonly Document Document;
        public readonly string Text;

        public ComposedThesis()
        {
            var thesis = new ThesisDocument();
            var cn = thesis.TitlePageCn;
            cn.Title = "论文题目";
            cn.CollegeName = "计算机学院";
            cn.MajorName = "软件工程";
            cn.StudentName = "学生甲";
            cn.DirectorInformation = "导师乙 教授";
            cn.StudentID = "2022300001";
            cn.SecurityClassification = "公开";
            var en = thesis.TitlePageEn;
            en.Title = "A Thesis Title";
            en.CollegeName = "School of Computer Science";
            en.MajorName = "Software Engineering";
            en.StudentName = "Student A";
            en.DirectorInformation = "Professor B";
            thesis.AbstractPageCn.Content = "中文摘要正文";
            thesis.AbstractPageCn.AddKeyword("排版");
            thesis.AbstractPageCn.AddKeyword("论文");
            thesis.AbstractPageEn.Content = "English abstract.";
            thesis.AbstractPageEn.AddKeyword("typesetting");
            thesis.AbstractPageEn.AddKeyword("thesis");
            var body = thesis.MainBody;
            body.AddChapterHeader("绪论").Content = "第一章正文";
            body.AddHeadingLevel1("研究背景");
            body.AddHeadingLevel2("国内研究");
            body.AddHeadingLevel3("细节").Content = "细节正文";
            body.AddChapterHeader("方法");
            body.AddHeadingLevel1("模型");
            thesis.ReferencesPage.AddReference("参考一");
            thesis.ReferencesPage.AddReference("参考二");
            thesis.ThanksPage.Content = "感谢老师。";

            Document = Compose(thesis);
            Text = Document.Content.Text;
        }

        /// <summary>
        /// Asserts that Begin() reports success, then returns whatever document
        /// ApplicationClass.LastStarted has active.
        /// </summary>
        public static Document Compose(ThesisDocument thesis)
        {
            Assert.True(new ThesisDocumentComposer(thesis).Begin());
            return ApplicationClass.LastStarted.ActiveDocument;
        }
    }

    public class ComposerTests : IClassFixture<ComposedThesis>
    {
        private readonly ComposedThesis composed;

        public ComposerTests(ComposedThesis composed)
        {
            this.composed = composed;
        }

        [Fact]
        public void CoversHoldTitlesTablesAndDates()
        {
            var today = DateTime.Today;
            // Spells the year digit by digit: each character minus '0' indexes the numeral string,
            // so '2' picks index 2 and '0' picks index 0.
            string year = string.Concat(today.Year.ToString().Select(c => "〇一二三四五六七八九"[c - '0']));
            // Months use whole words rather than the per-digit mapping, so month 11 gives index
            // 10, the two-character word, rather than two separate ones.
            string month = new[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二" }[today.Month - 1];
            string text = composed.Text;

            Assert.StartsWith("学号 ：\a2022300001\a\r密级 ：\a公开\a\r", text);
            Assert.Contains("\r武汉大学本科毕业论文\r", text);
            Assert.Contains("\r论文题目\r", text);
            Assert.Contains("院(系)名 称 ：\a计算机学院\a\r专 业 名 称 ：\a软件工程\a\r学 生 姓 名 ：\a学生甲\a\r指 导 教 师 ：\a导师乙 教授\a\r", text);
            Assert.Contains("\r" + year + "年" + month + "月\r\f", text);
            Assert.Contains("\rA Thesis Title\r", text);
            Assert.Contains("College     ：\aSchool of Computer Science\a\rSubject     ：\aSoftware Engineering\a\rName      ：\aStudent A\a\rDirected by ：\aProfessor B\a\r", text);
            Assert.Contains("\r" + today.ToString("MMMM yyyy", CultureInfo.GetCultureInfo("en-US")) + "\r\f", text);
        }

        [Fact]
        public void DeclarationFollowsTheCovers()
        {
            string text = composed.Text;
            // If the heading is missing, IndexOf gives -1 and the comparison below fails, so this
            // one check covers both presence and placement after the English cover.
            int declaration = text.IndexOf("\r郑 重 声 明\r");
            Assert.True(declaration > text.IndexOf("Directed by"));
            Assert.Contains("\r本人呈交的学位论文，是在导师的指导下", text);
            Assert.Contains("\r本人签名：_________________      日期：_________________\f", text);
        }

        [Fact]
        public void AbstractsJoinKeywordsOrShowTheBareLabel()
        {
            // An empty abstract still prints its keyword label with nothing after it. Keywords are
            // joined by the full-width semicolon in Chinese and by "; " in English.
            Assert.Contains("摘　　要\r中文摘要正文\r\r关键词：排版；论文\f", composed.Text);
            Assert.Contains("ABSTRACT\rEnglish abstract.\r\rKey words: typesetting; thesis\f", composed.Text);

            string empty = ComposedThesis.Compose(new ThesisDocument()).Content.Text;
            Assert.Contains("关键词：\f", empty);
            Assert.Contains("Key words: \f", empty);
        }

        [Fact]
        public void BodyNumbersHeadingsInTheirStylesAndBreaksBeforeChapters()
        {
            // Chapters read 第n章 and sub-headings n.m, n.m.k, n.m.k.l. A page break precedes every
            // chapter and the references, and a heading without content runs straight into the
            // next one.
            Assert.Contains("\f第1章 绪论\r第一章正文\r1.1 研究背景\r1.1.1 国内研究\r1.1.1.1 细节\r细节正文\r\f第2章 方法\r2.1 模型\r\f参考文献", composed.Text);

            var paragraphs = composed.Document.Content.Paragraphs;
            // Single fails the test if no paragraph, or more than one paragraph, has exactly this
            // text plus its \r terminator.
            Func<string, string> styleOf = text => ((Style)paragraphs.Single(p => p.Range.Text == text + "\r").get_Style()).NameLocal;
            Assert.Equal("HEADER", styleOf("第1章 绪论"));
            Assert.Equal("HEADING1", styleOf("1.1 研究背景"));
            Assert.Equal("HEADING2", styleOf("1.1.1 国内研究"));
            Assert.Equal("HEADING3", styleOf("1.1.1.1 细节"));
        }

        [Fact]
        public void ReferencesAreNumberedInOrderOnTheirOwnPage()
        {
            Assert.Contains("\f参考文献\r[1] 参考一\r[2] 参考二\r\f致　　谢", composed.Text);
        }

        [Fact]
        public void ThanksEndTheDocument()
        {
            Assert.EndsWith("\f致　　谢\r感谢老师。\r", composed.Text);
        }

        [Fact]
        public void TableOfContentsListsHeadingsWithBodyPagesFromOne()
        {
            string text = composed.Text;
            int start = text.IndexOf("目　　录\r") + "目　　录\r".Length;
            // Adding 1 keeps the last entry's own \r: with start 40 and the first \r\r\f at 100,
            // the length is 61, covering indices 40 to 100.
            string toc = text.Substring(start, text.IndexOf("\r\r\f", start) + 1 - start);
            // Level-three headings are left out. Pages count from 1 at the body, and the breaks
            // before chapter 2, the references and the thanks put them on pages 2, 3 and 4.
            Assert.Equal("第1章 绪论\t1\r1.1 研究背景\t1\r1.1.1 国内研究\t1\r第2章 方法\t2\r2.1 模型\t2\r参考文献\t3\r致　　谢\t4\r", toc);
        }

        [Fact]
        public void TableOfContentsComposesOnlyOnce()
        {
            // Composing an empty thesis first gives ApplicationClass.LastStarted a selection to
            // pass in; the second Compose on the same composer must throw.
            ComposedThesis.Compose(new ThesisDocument());
            var sel = ApplicationClass.LastStarted.Selection;
            var toc = new TableOfContentsPageComposer();
            toc.Compose(ref sel);
            Assert.Throws<InvalidOperationException>(() => toc.Compose(ref sel));
        }
    }
}
