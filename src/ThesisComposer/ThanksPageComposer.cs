using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class ThanksPageComposer : IComposable
    {
        private ThesisEntity.ThanksPage page;

        /// <summary>
        /// Only stores the page to write.
        /// </summary>
        public ThanksPageComposer(ThesisEntity.ThanksPage page)
        {
            this.page = page;
        }
    }
}
