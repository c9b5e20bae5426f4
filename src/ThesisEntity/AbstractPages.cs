/*
 * Two empty subclasses that let the Chinese and English abstracts be told apart by type.
 */
using System;

namespace ThesisEntity
{
    [Serializable]
    public class AbstractPageCn : AbstractPage
    {
    }

    [Serializable]
    public class AbstractPageEn : AbstractPage
    {
    }
}
