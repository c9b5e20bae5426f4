using System;

namespace ThesisEntity
{
    /// <summary>
    /// 中文标题页（外封面）实体类。
    /// </summary>
    [Serializable]
    public class TitlePageCn : TitlePage
    {
        /// <summary>
        /// 学号
        /// </summary>
        public string StudentID
        {
            // Only the Chinese cover carries a student ID and a security classification.
            get;
            set;
        }

        /// <summary>
        /// 密级
        /// </summary>
        public string SecurityClassification
        {
            get;
            set;
        }

        /// <summary>
        /// 类构造函数
        /// </summary>
        public TitlePageCn()
        {
            
        }
    }
}
