/*
 * Holds the acknowledgements text; Content is null until assigned.
 */
using System;

namespace ThesisEntity
{
    [Serializable]
    public class ThanksPage
    {
        public string Content { get; set; }

        public ThanksPage()
        {
        }
    }
}
