using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class ReferencesPageComposer : IComposable
    {
        private ThesisEntity.ReferencesPage page;

        /// <summary>
        /// Only stores the page; its list is not read here.
        /// </summary>
        public ReferencesPageComposer(ThesisEntity.ReferencesPage page)
        {
            this.page = page;
        }
    }
}
