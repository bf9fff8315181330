/*
 * Checks how MyIXRATROXmlElements loads a file and splits its elements into those with child
 * elements and those without, both in document order. Loading fails without a file or without
 * child elements under the root.
 */
using Xunit;

namespace MyIXRATROXmlDataValidator.Tests
{
    public class MyIXRATROXmlElementsTests
    {
        [Fact]
        public void ListsElementsWithAndWithoutChildrenInDocumentOrder()
        {
            string file = TestXml.Write(
                "<dict><entry><name>run</name><info><grammar>verb</grammar><note/></info></entry>" +
                "<entry><name>go</name></entry></dict>");
            MyIXRATROXmlElements xml = new MyIXRATROXmlElements(file);

            Assert.True(xml.IsFileLoadable);
            Assert.Equal("dict", xml.NameOfRoot);

            ElementsWithChildren[] withChild = xml.ElementsWithChild(xml.NameOfRoot);
            // numOfNodes counts an element's own child elements. The first entry has name and
            // info, info has grammar and note, and the second entry has only name. Levels start at
            // 0 for the root's children.
            Assert.Equal(new[] { "0 dict entry 2", "1 entry info 2", "0 dict entry 1" },
                System.Array.ConvertAll(withChild, e => e.lvlOfElement + " " + e.nameOfParent + " " + e.nameOfElement + " " + e.numOfNodes));
            Assert.Equal(3, xml.NumOfDocChildren);

            ElementsWithNoChildren[] noChild = xml.ElementsWithNoChild(xml.NameOfRoot);
            // NumOfSiblings counts every child of the parent, including the element itself. The
            // empty note yields an empty value, hence the two spaces.
            Assert.Equal(new[] { "1 entry name run 2", "2 info grammar verb 2", "2 info note  2", "1 entry name go 1" },
                System.Array.ConvertAll(noChild, e => e.PathLvl + " " + e.PartEle + " " + e.EleName + " " + e.EleValue + " " + e.NumOfSiblings));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<dict/>")]
        [InlineData("<dict>only text</dict>")]
        public void MissingFileOrRootWithoutChildElementsIsNotLoadable(string xml)
        {
            // Plain text under the root does not count as a child element.
            string file = xml == null ? "XmlData/noSuchFile.xml" : TestXml.Write(xml);
            Assert.False(new MyIXRATROXmlElements(file).IsFileLoadable);
        }

        [Fact]
        public void NullFileNameOpensTheBundledSample()
        {
            // A null name opens a fixed sample file, which is expected to hold twelve elements
            // without children.
            MyIXRATROXmlElements xml = new MyIXRATROXmlElements(null);

            Assert.True(xml.IsFileLoadable);
            Assert.Equal(12, xml.ElementsWithNoChild(xml.NameOfRoot).Length);
        }
    }
}
