/*
 * English cover page data, adding nothing to the inherited TitlePage fields.
 */
using System;

namespace ThesisEntity
{
    /// <summary>
    /// 英文标题页（外封面）实体类。
    /// </summary>
    [Serializable]
    public class TitlePageEn : TitlePage
    {
        public TitlePageEn()
        {

        }
    }
}
