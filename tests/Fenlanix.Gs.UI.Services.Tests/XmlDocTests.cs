/*
 * Tests XmlDoc round trips. A document saved to a temporary file must come back with identical
 * OuterXml, whether it is loaded as a returned document or into an existing one. Parsing the same
 * text through the string overload must match as well.
 */
using System.IO;
using System.Xml;
using Fenlanix.Gs.UI.Services.Utils;
using Xunit;

namespace Fenlanix.Gs.UI.Services.Tests
{
    public class XmlDocTests
    {
        [Fact]
        public void FileSavedByPathLoadsBackAndTextStillParses()
        {
            var xmlDoc = new XmlDoc();
            var doc = new XmlDocument();
            doc.LoadXml("<FenlanixGamingSuite><PresetSelected>FLAT</PresetSelected><Language>-1</Language></FenlanixGamingSuite>");
            var path = Path.GetTempFileName();
            try
            {
                xmlDoc.XmlDocumentOperations(doc, path, XmlDoc.XmlOP.Save);

                Assert.Equal(doc.OuterXml, xmlDoc.XmlDocumentOperations(path, XmlDoc.XmlOP.Load).OuterXml);
                var newDoc = new XmlDocument();
                xmlDoc.XmlDocumentOperations(newDoc, path, XmlDoc.XmlOP.Load);
                Assert.Equal(doc.OuterXml, newDoc.OuterXml);
                var textDoc = new XmlDocument();
                xmlDoc.XmlDocumentOperationsString(textDoc, doc.OuterXml, XmlDoc.XmlOP.Load);
                Assert.Equal(doc.OuterXml, textDoc.OuterXml);
            }
            finally
            {
                // The delete runs in finally, so the temporary file is removed even when an
                // assertion fails.
                File.Delete(path);
            }
        }
    }
}
