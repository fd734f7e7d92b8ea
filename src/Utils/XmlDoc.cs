/*
 * Wraps XmlDocument load and save behind virtual methods that a subclass can replace. The
 * XmlDocumentOperations helpers choose between load and save from an XmlOP value, and any value
 * other than Load saves.
 */
using Fenlanix.Gs.UI.Services.Logger;

namespace Fenlanix.Gs.UI.Services.Utils
{
    using System.IO;
    using System.Xml;

    public class XmlDoc : XmlDocument
    {
        /// <summary>
        /// Only Load is tested; Save and any other value fall through to the save branch.
        /// </summary>
        public enum XmlOP
        {
            Load = 0x01,
            Save = 0x02
        }

        public XmlDoc()
            : base()
        {
        }

        public XmlDoc(XmlNameTable nt)
            : base(nt)
        {
        }

        protected internal XmlDoc(XmlImplementation imp)
            : base(imp)
        {
        }

        public virtual void XmlDocumentOperations(XmlDocument doc, string customFilePath, XmlOP xmlOPEnum)
        {
            if (xmlOPEnum == XmlOP.Load)
            {
                doc.Load(customFilePath);
            }
            else
            {
                doc.Save(customFilePath);
            }
        }

        /// <summary>
        /// Loads into a new document and returns it; in save mode, it saves that new, empty
        /// document to the path.
        /// </summary>
        public virtual XmlDocument XmlDocumentOperations(string customFilePath, XmlOP xmlOPEnum)
        {
            XmlDocument xmlDocument = new XmlDocument();
            if (xmlOPEnum == XmlOP.Load)
            {
                xmlDocument.Load(customFilePath);
            }
            else
            {
                xmlDocument.Save(customFilePath);
            }

            return xmlDocument;
        }

        /// <summary>
        /// In load mode, xmlString is parsed as XML text, but in save mode the same string is
        /// treated as a file path.
        /// </summary>
        public virtual void XmlDocumentOperationsString(XmlDocument doc, string xmlString, XmlOP xmlOPEnum)
        {
            if (xmlOPEnum == XmlOP.Load)
            {
                doc.LoadXml(xmlString);
            }
            else
            {
                doc.Save(xmlString);
            }
        }

        /// <summary>
        /// This and the following Load and Save members declare new virtual members that hide the
        /// base ones instead of overriding them. A subclass override therefore runs only when
        /// called through an XmlDoc reference, not through an XmlDocument reference.
        /// </summary>
        public virtual void Load(string filename)
        {
            base.Load(filename);
        }

        public virtual void Load(Stream inStream)
        {
            base.Load(inStream);
        }

        public virtual void Load(XmlReader reader)
        {
            base.Load(reader);
        }

        public virtual void Load(TextReader txtReader)
        {
            base.Load(txtReader);
        }

        public virtual void LoadXml(string xml)
        {
            base.LoadXml(xml);
        }

        public virtual void Save(XmlWriter w)
        {
            base.Save(w);
        }

        public virtual void Save(TextWriter writer)
        {
            base.Save(writer);
        }

        public virtual void Save(string filename)
        {
            base.Save(filename);
        }

        public virtual void Save(Stream outStream)
        {
            base.Save(outStream);
        }
    }
}
