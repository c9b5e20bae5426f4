/*
 * Root of the thesis data, with one property per part. The constructor creates each part empty, so
 * no part starts null. Both abstract properties are typed as the shared base, holding the Chinese
 * and English subclasses respectively.
 */
using System;

namespace ThesisEntity
{
    [Serializable]
    public class ThesisDocument
    {
        public TitlePageCn TitlePageCn { get; set; }
        public TitlePageEn TitlePageEn { get; set; }
        public AbstractPage AbstractPageCn { get; set; }
        public AbstractPage AbstractPageEn { get; set; }
        public MainBody MainBody { get; set; }
        public ReferencesPage ReferencesPage { get; set; }
        public ThanksPage ThanksPage { get; set; }

        public ThesisDocument()
        {
            TitlePageCn = new TitlePageCn();
            TitlePageEn = new TitlePageEn();
            AbstractPageCn = new AbstractPageCn();
            AbstractPageEn = new AbstractPageEn();
            MainBody = new MainBody();
            ReferencesPage = new ReferencesPage();
            ThanksPage = new ThanksPage();
        }
    }
}
