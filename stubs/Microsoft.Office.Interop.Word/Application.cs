// Microsoft Word 的替身：Word 是宿主程序，此处无法运行（没有 COM），故以此代替。
// 可见时，它在一个普通窗口中显示当前文档的文本（一段一行，分页、分节与表格行都可见）。
using Forms = System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        private Forms.Form window;
        private Forms.TextBox view;
        private WdWindowState windowState;

        public Application()
        {
            Documents = new Documents(this);
        }

        public Documents Documents { get; private set; }
        public Document ActiveDocument { get; internal set; }
        public Selection Selection { get; internal set; }

        public bool Visible
        {
            get { return window != null && window.Visible; }
            set
            {
                if (value && (window == null || window.IsDisposed))
                {
                    // When shown, this stub displays the document's text in a read-only WinForms
                    // text box instead of laid-out pages as in Word.
                    view = new Forms.TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = Forms.ScrollBars.Both, Dock = Forms.DockStyle.Fill };
                    window = new Forms.Form { Text = "Microsoft Word（替身）", Width = 800, Height = 600 };
                    window.Controls.Add(view);
                }
                if (window != null)
                {
                    window.Visible = value;
                    WindowState = windowState;
                    Refresh(ActiveDocument);
                }
            }
        }

        public WdWindowState WindowState
        {
            get { return windowState; }
            set
            {
                windowState = value;
                if (window != null && !window.IsDisposed)
                {
                    window.WindowState = value == WdWindowState.wdWindowStateMaximize ? Forms.FormWindowState.Maximized : Forms.FormWindowState.Normal;
                }
            }
        }

        public float CentimetersToPoints(float Centimeters)
        {
            return Centimeters * 72f / 2.54f;
        }

        /// <summary>
        /// 文档每次改动后调用，使窗口显示的文本与当前文档一致。
        /// </summary>
        internal void Refresh(Document document)
        {
            if (view != null && !view.IsDisposed && document != null && document == ActiveDocument)
            {
                view.Text = document.Render();
            }
        }
    }

    public class ApplicationClass : Application
    {
        /// <summary>
        /// 最近启动的实例：替身没有 COM 的运行对象表，测试由此读取排版结果。
        /// </summary>
        public static ApplicationClass LastStarted { get; private set; }

        public ApplicationClass()
        {
            LastStarted = this;
        }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            // Template, NewTemplate, DocumentType and Visible are ignored in this stub, so every
            // document starts blank; Word bases a new document on the given template.
            var document = new Document(application);
            application.ActiveDocument = document;
            application.Selection = new Selection(document);
            application.Refresh(document);
            return document;
        }
    }
}
