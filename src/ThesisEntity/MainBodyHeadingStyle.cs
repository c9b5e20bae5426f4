using System;

namespace ThesisEntity
{
    /// <summary>
    /// 标题级别
    /// </summary>
    [Serializable]
    public enum MainBodyHeadingStyle
    {
        /// <summary>
        /// 三级标题
        /// </summary>
        ThirdLevelHeading = 0,

        /// <summary>
        /// 二级标题
        /// </summary>
        SecondLevelHeading = 1,
        
        /// <summary>
        /// 一级标题
        /// </summary>
        FirstLevelHeading = 2,
        
        /// <summary>
        /// 章标题
        /// </summary>
        ChapterHeading = 3
    }
}
