/*
 * Drives Form1 through its named controls as a user would, then checks either the document built
 * by the Generate button or the fields restored when a saved thesis is opened in a new form. Both
 * tests share Fill, so the same input reaches both paths.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using ThesisUI;
using Xunit;

namespace Thesis.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Searches all nested controls; Single fails the test when the name is missing or matches
        /// more than one control.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// 像用户一样经由控件填写：两个封面、中文摘要与关键词、一章及其子标题、参考文献。
        /// </summary>
        private static void Fill(Form1 form)
        {
            var tabs = Find<TabControl>(form, "tabControl");
            Find<TextBox>(form, "titleCnTextBox").Text = "中文题目";
            Find<TextBox>(form, "studentIdTextBox").Text = "2022300001";
            Find<TextBox>(form, "titleEnTextBox").Text = "English Title";
            Find<TextBox>(form, "directorEnTextBox").Text = "Professor B";
            tabs.SelectedTab = Find<TabPage>(form, "abstractTabPage");
            Find<TextBox>(form, "abstractCnTextBox").Text = "摘要正文";
            // Mixes full-width and ASCII semicolons, spaces, line breaks and a trailing blank
            // line. The expected output shows them split, with blanks dropped, and rejoined with
            // full-width semicolons.
            Find<TextBox>(form, "keywordsCnTextBox").Text = "排版；论文; 格式\r\n封面\r\n";
            tabs.SelectedTab = Find<TabPage>(form, "bodyTabPage");
            Find<Button>(form, "addChapterButton").PerformClick();
            Find<TextBox>(form, "headingTitleTextBox").Text = "绪论";
            Find<TextBox>(form, "headingContentTextBox").Text = "章正文";
            // As the expected output shows, the title and content boxes then edit the new child
            // heading, which is numbered 1.1 under the chapter filled just before.
            Find<Button>(form, "addChildButton").PerformClick();
            Find<TextBox>(form, "headingTitleTextBox").Text = "背景";
            Find<TextBox>(form, "headingContentTextBox").Text = "节正文";
            tabs.SelectedTab = Find<TabPage>(form, "endTabPage");
            Find<TextBox>(form, "referencesTextBox").Text = "文献一\r\n文献二";
        }

        [Fact]
        public void GenerateComposesWhatWasEntered()
        {
            using (var form = new Form1())
            {
                form.Show();
                Fill(form);
                Find<Button>(form, "generateButton").PerformClick();
            }

            // The document is read after the form is disposed, from the active document of
            // ApplicationClass.LastStarted.
            string text = ApplicationClass.LastStarted.ActiveDocument.Content.Text;
            Assert.StartsWith("学号 ：\a2022300001\a\r", text);
            Assert.Contains("\r中文题目\r", text);
            Assert.Contains("\rEnglish Title\r", text);
            Assert.Contains("Directed by ：\aProfessor B\a\r", text);
            Assert.Contains("摘　　要\r摘要正文\r\r关键词：排版；论文；格式；封面\f", text);
            Assert.Contains("\f第1章 绪论\r章正文\r1.1 背景\r节正文\r\f参考文献\r[1] 文献一\r[2] 文献二\r\f", text);
        }

        [Fact]
        public void SavedThesisOpensIntoANewWindow()
        {
            string path = Path.GetTempFileName();
            using (var form = new Form1())
            {
                form.Show();
                Fill(form);
                form.SaveThesis(path);
            }

            using (var form = new Form1())
            {
                form.Show();
                form.OpenThesis(path);
                Assert.Equal("中文题目", Find<TextBox>(form, "titleCnTextBox").Text);
                Assert.Equal("Professor B", Find<TextBox>(form, "directorEnTextBox").Text);
                Assert.Equal("排版；论文；格式；封面", Find<TextBox>(form, "keywordsCnTextBox").Text);
                Assert.Equal(new[] { "文献一", "文献二" }, Find<TextBox>(form, "referencesTextBox").Lines);
                var outline = Find<ListBox>(form, "outlineListBox");
                // The outline shows the child heading indented by two full-width spaces, and
                // selecting it loads its content into the shared content box.
                Assert.Equal(new[] { "绪论", "　　背景" }, outline.Items.Cast<string>());
                outline.SelectedIndex = 1;
                Assert.Equal("节正文", Find<TextBox>(form, "headingContentTextBox").Text);
            }
            File.Delete(path);
        }
    }
}
