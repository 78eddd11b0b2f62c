/*
 * Tests LibXml from the outside. Two facts query one sample document built by Load, looking things
 * up by element name, namespace URI and attribute, and check both found values and the empty
 * results for missing nodes. One fact passes null inputs and expects null, false or empty results
 * and error text. Two facts move an XmlTextReader forward with LibXml's search helpers and copy
 * the element under the reader into XmlNode objects. Each fact makes its own document or reader,
 * so the order they run in does not matter.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibXml: document queries and the XmlTextReader walk
    /// </summary>
    public class LibXmlTests
    {
        /// <summary>
        /// The repeated name and width elements, and the item with no key attribute, let the tests
        /// check which duplicate wins and which nodes are skipped.
        /// </summary>
        private const string Document =
            "<root xmlns:p='urn:p'><name>first</name><name>second</name>" +
            "<item key='a'>1</item><item key='b'>2</item><item>3</item>" +
            "<settings><width>10</width><height>20</height><width>30</width></settings>" +
            "<p:ext>namespaced</p:ext></root>";

        private static XmlDocument Load()
        {
            XmlDocument oDoc = new XmlDocument();
            oDoc.LoadXml(Document);
            return oDoc;
        }

        [Fact]
        public void QueryADocument()
        {
            XmlDocument oDoc = Load();
            Assert.Equal("first", LibXml.GetStringFromDoc(oDoc, "name", ""));
            // The ext element is found by its local name together with the namespace URI bound to
            // the p prefix.
            Assert.Equal("namespaced", LibXml.GetStringFromDoc(oDoc, "ext", "urn:p"));
            Assert.Equal("2", LibXml.GetStringFromDoc(oDoc, "item", "", "key", "b"));
            // The item with no key still counts, so the total is three.
            Assert.Equal(3, LibXml.GetListFromDoc(oDoc, "item", "", out string sError).Count);

            LibXml.TextList oSettings = LibXml.GetTextListFromDoc(oDoc, "settings", "", out sError);
            // Settings has three children but only two entries, because the second width does not
            // replace the first; width therefore reads 10, not 30.
            Assert.Equal(2, oSettings.Count);
            Assert.Equal("10", oSettings.GetValue("width"));
            Assert.Equal("20", oSettings.GetValue("height"));

            // The keyed text lookup skips the item without a key, which gives 2 of the 3 items.
            Assert.Equal(2, LibXml.GetTextFromDoc(oDoc, "item", "", "key", out LibXml.TextList oItems));
            Assert.Equal("1", oItems.GetValue("a"));

            XmlNodeList oChildren = oDoc.DocumentElement.ChildNodes;
            Assert.Equal(2, LibXml.GetTextFromList(oChildren, "item", "key", out oItems));
            Assert.Equal("2", oItems.GetValue("b"));
            Assert.Equal("first", LibXml.GetStringFromList(oChildren, "name"));
            Assert.Equal(new[] { "first", "second" }, LibXml.GetStringsFromList(oChildren, "name"));
            Assert.Equal("settings", LibXml.GetNodeFromDoc(oDoc, "settings", "").Name);
            XmlNode oItem = LibXml.GetNodeFromList(oChildren, "item");
            Assert.Equal("a", LibXml.GetAttrString(oItem, "key"));
            Assert.True(LibXml.GetNodeArrayFromList(oChildren, "item", out LibXml.NodeList oNodes));
            Assert.Equal(3, oNodes.Count);
        }

        [Fact]
        public void MissingNodesGiveEmptyResults()
        {
            XmlDocument oDoc = Load();
            Assert.Equal("", LibXml.GetStringFromDoc(oDoc, "none", ""));
            Assert.Equal("", LibXml.GetStringFromDoc(oDoc, "item", "", "key", "z"));
            // A null document gives an empty string, not an exception.
            Assert.Equal("", LibXml.GetStringFromDoc(null, "name", ""));
            // A missing node gives an empty list, while a null document gives null and error text.
            Assert.Empty(LibXml.GetTextListFromDoc(oDoc, "none", "", out string sError));
            // The name elements have no key attribute, so nothing is added, yet oText is still
            // usable below.
            Assert.Equal(0, LibXml.GetTextFromDoc(oDoc, "name", "", "key", out LibXml.TextList oText));
            Assert.Equal("", oText.GetValue("none"));
            Assert.Equal("", LibXml.GetStringFromList(oDoc.DocumentElement.ChildNodes, "none"));
            Assert.Null(LibXml.GetNodeFromDoc(oDoc, "none", ""));
            Assert.Equal("", LibXml.GetAttrString(LibXml.GetNodeFromDoc(oDoc, "name", ""), "key"));

            // Adding a key twice keeps the first value, the same first-wins rule as the settings
            // list.
            oText.AddEx("k", "1");
            oText.AddEx("k", "2");
            Assert.Equal("1", oText.GetValue("k"));
        }

        [Fact]
        public void ErrorsAreReported()
        {
            Assert.Null(LibXml.GetListFromDoc(null, "item", "", out string sError));
            Assert.NotEqual("", sError);
            Assert.Null(LibXml.GetTextListFromDoc(null, "item", "", out sError));
            Assert.NotEqual("", sError);
            Assert.False(LibXml.GetNodeArrayFromList(null, "item", out LibXml.NodeList oNodes));
            // A null list gives an empty array rather than null.
            Assert.Empty(LibXml.GetStringsFromList(null, "item"));
        }

        [Fact]
        public void WalkAReaderAndBuildNodes()
        {
            XmlTextReader oReader = new XmlTextReader(new StringReader(
                "<list><row id='1' name='a'/><row id='3'><cell>x</cell><cell>y</cell></row><row id='5'>text</row></list>"));
            XmlDocument oDoc = new XmlDocument();
            XmlNode oList = oDoc.CreateElement("list");

            // The reader starts before the first node, so one step lands on the root element.
            Assert.True(LibXml.MoveNext(oReader));
            Assert.Equal("list", oReader.Name);
            Assert.True(LibXml.MoveSpecifiedElement(oReader, "row", "stop"));
            // The new node is appended to the parent passed in; a self-closing row comes back with
            // only its attributes.
            Assert.True(LibXml.CreateXmlNode(oReader, oDoc, oList, out XmlNode oRow));
            Assert.Equal("<row id=\"1\" name=\"a\" />", oRow.OuterXml);
            Assert.Same(oRow, oList.FirstChild);

            // This call finds row id=3 after row 1 has been read, and the copy below takes its
            // child cells.
            Assert.True(LibXml.MoveSpecifiedElementAttribute(oReader, "row", "id", 3));
            Assert.True(LibXml.CreateXmlNode(oReader, oDoc, null, out oRow));
            Assert.Equal("<row id=\"3\"><cell>x</cell><cell>y</cell></row>", oRow.OuterXml);

            // ids go up: past the one asked for, the search stops
            Assert.False(LibXml.MoveSpecifiedElementAttribute(oReader, "row", "id", 4));
            // This returns the reader to the row element in case the search left it on an
            // attribute. The node built is row id=5, which stopped the search for id 4.
            oReader.MoveToElement();
            Assert.True(LibXml.CreateXmlNode(oReader, oDoc, oList, out oRow));
            Assert.Equal("text", oRow.InnerText);
            // Only rows 1 and 5 were given oList as parent; row 3 was built with a null parent.
            Assert.Equal(2, oList.ChildNodes.Count);
            Assert.True(LibXml.MoveNext(oReader));
            Assert.Equal(XmlNodeType.EndElement, oReader.NodeType);
            // After the closing list tag there is no more input, so the step fails.
            Assert.False(LibXml.MoveNext(oReader));
        }

        [Fact]
        public void ReaderSearchStopsAndFails()
        {
            XmlTextReader oReader = new XmlTextReader(new StringReader("<a><stop/><b>t<c/><![CDATA[<x>]]></b><d/></a>"));
            LibXml.MoveNext(oReader);
            // The stop element comes before b, so the search gives up.
            Assert.False(LibXml.MoveSpecifiedElement(oReader, "b", "stop"));
            Assert.True(LibXml.MoveSpecifiedElement(oReader, "b", ""));
            // text, a child element, then CDATA: all of it stays in the node
            Assert.True(LibXml.CreateXmlNode(oReader, new XmlDocument(), null, out XmlNode oNode));
            // The CDATA content comes back as escaped text, not as a CDATA section.
            Assert.Equal("<b>t<c />&lt;x&gt;</b>", oNode.OuterXml);
            // The d element has no id attribute, so it never matches.
            Assert.False(LibXml.MoveSpecifiedElementAttribute(oReader, "d", "id", 1));
            Assert.False(LibXml.MoveSpecifiedElementAttribute(oReader, "none", "id", 1));
        }
    }
}
