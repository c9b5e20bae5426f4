using System;
using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    public class MainBodyHeadingParagraphComposer : IComposable
    {
        private ThesisEntity.MainBodyHeadingParagraph paragraph;
        private String headingOrdinalNumber;
		
		/// <summary>
		/// headingOrdinalNumber is stored as given, with no checks on it.
		/// </summary>
		public MainBodyHeadingParagraphComposer(ThesisEntity.MainBodyHeadingParagraph paragraph, String headingOrdinalNumber)
		{
			this.paragraph = paragraph;
            this.headingOrdinalNumber = headingOrdinalNumber;
		}
    }
}
