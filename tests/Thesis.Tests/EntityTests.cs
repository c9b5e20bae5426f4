/*
 * Checks the entity rules directly, without composing: where MainBody inserts a child heading, and
 * how the keyword and reference lists treat null, empty and repeated values.
 */
using System;
using ThesisEntity;
using Xunit;

namespace Thesis.Tests
{
    public class EntityTests
    {
        [Fact]
        public void AppendChildHeadingGoesAfterTheParentsLastDescendant()
        {
            var body = new MainBody();
            var chapter = body.AddChapterHeader("Ch1");
            var h1a = body.AddHeadingLevel1("H1a");
            var h2x = body.AddHeadingLevel2("H2x");
            var h1b = body.AddHeadingLevel1("H1b");

            // H1a's descendants end at H2x, so the new heading lands before the next level-one
            // heading H1b, one level below its parent.
            body.AppendChildHeading("new", h1a);

            Assert.Equal(new[] { "Ch1", "H1a", "H2x", "new", "H1b" }, body.Paragraphs.ConvertAll(p => p.Title));
            Assert.Equal(MainBodyHeadingStyle.SecondLevelHeading, body.Paragraphs[3].HeadingStyle);
            var h3 = body.AddHeadingLevel3("H3");
            // A level-three heading cannot take a child, and the throw leaves the list at the six
            // entries already added.
            Assert.Throws<ArgumentException>(() => body.AppendChildHeading("none", h3));
            Assert.Equal(6, body.Paragraphs.Count);
        }

        [Fact]
        public void KeywordsAndReferencesRejectNullButKeepEmptyAndDuplicates()
        {
            var page = new AbstractPageCn();
            Assert.Throws<ArgumentNullException>(() => page.AddKeyword(null));
            page.AddKeyword("a");
            page.AddKeyword("");
            page.AddKeyword("a");
            Assert.Equal(new[] { "a", "", "a" }, page.Keywords);

            var references = new ReferencesPage();
            Assert.Throws<ArgumentNullException>(() => references.AddReference(null));
            Assert.Empty(references.References);
        }
    }
}
