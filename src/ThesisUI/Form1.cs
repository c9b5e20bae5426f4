/*
 * Backs a WinForms editor with a single ThesisDocument. Title pages, abstracts, references and
 * thanks live in text boxes and reach the model only through CollectFields, which runs when saving
 * or generating. Main-body headings are written into the model as the user types. ShowFields
 * copies the model back into the controls after an open and rebuilds the outline list. The outline
 * list box holds one item per MainBody paragraph in the same order, so its SelectedIndex is used
 * directly as a paragraph index. The loading flag mutes change handlers while code fills controls.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ThesisComposer;
using ThesisEntity;

namespace ThesisUI
{
    /// <summary>
    /// 主窗口：录入一篇论文，在 Word 中生成，或保存、打开。
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// 各页编辑的论文。
        /// </summary>
        private ThesisDocument document = new ThesisDocument();

        /// <summary>
        /// 程序填写控件时为 true，此时控件的改动不写回论文。
        /// </summary>
        private bool loading;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 把论文写入文件，整篇作为一个序列化的对象图。
        /// </summary>
        public void SaveThesis(string path)
        {
            // Without this step the file would hold the text boxes' contents from the last
            // collect, not the current ones.
            CollectFields();
            using (var stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, document);
            }
        }

        /// <summary>
        /// 从文件读回论文，并据此填写各页与正文大纲。
        /// </summary>
        public void OpenThesis(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                // The field is assigned only after Deserialize and the cast both succeed, so a
                // failed read leaves the current thesis and the controls unchanged.
                document = (ThesisDocument)new BinaryFormatter().Deserialize(stream);
            }
            ShowFields();
        }

        /// <summary>
        /// 把封面、摘要、参考文献与致谢的控件内容写入论文；正文标题在编辑时已写入。
        /// </summary>
        private void CollectFields()
        {
            var cn = document.TitlePageCn;
            cn.Title = titleCnTextBox.Text;
            cn.CollegeName = collegeCnTextBox.Text;
            cn.MajorName = majorCnTextBox.Text;
            cn.StudentName = studentCnTextBox.Text;
            cn.DirectorInformation = directorCnTextBox.Text;
            cn.StudentID = studentIdTextBox.Text;
            cn.SecurityClassification = securityClassificationTextBox.Text;
            var en = document.TitlePageEn;
            en.Title = titleEnTextBox.Text;
            en.CollegeName = collegeEnTextBox.Text;
            en.MajorName = majorEnTextBox.Text;
            en.StudentName = studentEnTextBox.Text;
            en.DirectorInformation = directorEnTextBox.Text;

            CollectAbstract(document.AbstractPageCn, abstractCnTextBox, keywordsCnTextBox);
            CollectAbstract(document.AbstractPageEn, abstractEnTextBox, keywordsEnTextBox);

            // Clearing first means repeated collects, such as save and then generate, do not
            // append the references twice. Splitting on \r and \n separately turns "A\r\n\r\nB"
            // into A, three empty items and B; Split drops the empty items, leaving A and B.
            document.ReferencesPage.References.Clear();
            foreach (string reference in Split(referencesTextBox.Text, "\r", "\n"))
            {
                document.ReferencesPage.AddReference(reference);
            }
            document.ThanksPage.Content = thanksTextBox.Text;
        }

        /// <summary>
        /// 关键词在一个框中输入，以“；”“;”或换行分隔，逐个交给 AddKeyword。
        /// </summary>
        private static void CollectAbstract(AbstractPage page, TextBox content, TextBox keywords)
        {
            page.Content = content.Text;
            page.Keywords.Clear();
            foreach (string keyword in Split(keywords.Text, "；", ";", "\r", "\n"))
            {
                page.AddKeyword(keyword);
            }
        }

        private void ShowFields()
        {
            var cn = document.TitlePageCn;
            titleCnTextBox.Text = cn.Title;
            collegeCnTextBox.Text = cn.CollegeName;
            majorCnTextBox.Text = cn.MajorName;
            studentCnTextBox.Text = cn.StudentName;
            directorCnTextBox.Text = cn.DirectorInformation;
            studentIdTextBox.Text = cn.StudentID;
            securityClassificationTextBox.Text = cn.SecurityClassification;
            var en = document.TitlePageEn;
            titleEnTextBox.Text = en.Title;
            collegeEnTextBox.Text = en.CollegeName;
            majorEnTextBox.Text = en.MajorName;
            studentEnTextBox.Text = en.StudentName;
            directorEnTextBox.Text = en.DirectorInformation;

            abstractCnTextBox.Text = document.AbstractPageCn.Content;
            // The two separators differ, but both are among CollectAbstract's separators, and
            // Split trims the space after "; ". Opening a thesis and then saving it therefore
            // keeps the same keyword list.
            keywordsCnTextBox.Text = string.Join("；", document.AbstractPageCn.Keywords);
            abstractEnTextBox.Text = document.AbstractPageEn.Content;
            keywordsEnTextBox.Text = string.Join("; ", document.AbstractPageEn.Keywords);
            referencesTextBox.Text = string.Join(Environment.NewLine, document.ReferencesPage.References);
            thanksTextBox.Text = document.ThanksPage.Content;
            // -1 leaves no heading selected, so the heading editors start out empty and disabled.
            RefreshOutline(-1);
        }

        /// <summary>
        /// 按分隔符拆开，去掉首尾空白，略去空项。
        /// </summary>
        private static string[] Split(string text, params string[] separators)
        {
            // StringSplitOptions.None keeps empty items; Trim and the length filter then remove
            // them, along with whitespace-only items.
            return text.Split(separators, StringSplitOptions.None).Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        private MainBodyHeadingParagraph SelectedHeading
        {
            // This gives null when nothing is selected.
            get { return outlineListBox.SelectedIndex < 0 ? null : document.MainBody.Paragraphs[outlineListBox.SelectedIndex]; }
        }

        /// <summary>
        /// 大纲中的一行：章不缩进，每深一级多缩进一格。
        /// </summary>
        private static string OutlineText(MainBodyHeadingParagraph heading)
        {
            // The indent is ChapterHeading minus the heading's style, times two, in full-width
            // spaces. A difference of 2 gives four spaces before the title.
            return new string('　', 2 * (MainBodyHeadingStyle.ChapterHeading - heading.HeadingStyle)) + heading.Title;
        }

        private void RefreshOutline(int selectedIndex)
        {
            outlineListBox.Items.Clear();
            outlineListBox.Items.AddRange(document.MainBody.Paragraphs.Select(OutlineText).ToArray());
            // If the index does not change, no SelectedIndexChanged is raised; for example, it
            // stays -1 after Clear. ShowSelectedHeading is therefore called explicitly below.
            outlineListBox.SelectedIndex = selectedIndex;
            ShowSelectedHeading();
        }

        private void ShowSelectedHeading()
        {
            var heading = SelectedHeading;
            // This stops the TextChanged handlers from writing these values back into the heading.
            // A null heading leaves both boxes empty.
            loading = true;
            headingTitleTextBox.Text = heading?.Title;
            headingContentTextBox.Text = heading?.Content;
            // addChildButton_Click relies on this, because with nothing selected it would pass a
            // null parent.
            headingTitleTextBox.Enabled = headingContentTextBox.Enabled = addChildButton.Enabled = heading != null;
            loading = false;
        }

        private void outlineListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loading, so the reselect done in headingTitleTextBox_TextChanged does
            // not refill the box the user is typing in.
            if (!loading)
            {
                ShowSelectedHeading();
            }
        }

        private void headingTitleTextBox_TextChanged(object sender, EventArgs e)
        {
            var heading = SelectedHeading;
            if (loading || heading == null)
            {
                return;
            }
            heading.Title = headingTitleTextBox.Text;
            int index = outlineListBox.SelectedIndex;
            loading = true;
            // The item is replaced to show the new title, and the index is set again so the
            // heading stays selected. loading keeps both steps from reaching ShowSelectedHeading.
            outlineListBox.Items[index] = OutlineText(heading);
            outlineListBox.SelectedIndex = index;
            loading = false;
        }

        private void headingContentTextBox_TextChanged(object sender, EventArgs e)
        {
            var heading = SelectedHeading;
            if (!loading && heading != null)
            {
                heading.Content = headingContentTextBox.Text;
            }
        }

        private void addChapterButton_Click(object sender, EventArgs e)
        {
            var chapter = document.MainBody.AddChapterHeader("新标题");
            RefreshOutline(document.MainBody.Paragraphs.IndexOf(chapter));
        }

        private void addChildButton_Click(object sender, EventArgs e)
        {
            // The new heading is found as the first paragraph that is not in this snapshot. If
            // nothing new is found, FindIndex gives -1 and the selection is cleared.
            var before = document.MainBody.Paragraphs.ToList();
            try
            {
                document.MainBody.AppendChildHeading("新标题", SelectedHeading);
            }
            catch (ArgumentException ex)
            {
                // 三级标题之下不能再加子标题，大纲保持不变。
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            RefreshOutline(document.MainBody.Paragraphs.FindIndex(p => !before.Contains(p)));
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            CollectFields();
            // A false result from Begin is treated as Word failing to start.
            if (!new ThesisDocumentComposer(document).Begin())
            {
                MessageBox.Show(this, "无法启动 Microsoft Word。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "论文 (*.thesis)|*.thesis" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveThesis(dialog.FileName);
                }
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "论文 (*.thesis)|*.thesis" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenThesis(dialog.FileName);
                }
            }
        }
    }
}
