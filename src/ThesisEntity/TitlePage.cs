using System;

namespace ThesisEntity
{
    /// <summary>
    /// 标题页（外封面）实体类抽象类。
    /// </summary>
    [Serializable]
    public abstract class TitlePage
    {
        /// <summary>
        /// 论文标题
        /// </summary>
        public string Title
        {
            // Typed by TitlePageEnComposer as its own centred 22 pt bold paragraph.
            get;
            set;
        }

        /// <summary>
        /// 院系
        /// </summary>
        public string CollegeName
        {
            get;
            set;
        }

        /// <summary>
        /// 专业
        /// </summary>
        public string MajorName
        {
            get;
            set;
        }

        /// <summary>
        /// 学生姓名
        /// </summary>
        public string StudentName
        {
            get;
            set;
        }

        /// <summary>
        /// 指导老师相关信息
        /// </summary>
        public string DirectorInformation
        {
            // Fills the fourth row of the English cover table, next to the "Directed by" label.
            get;
            set;
        }

    }
}
