using System;
using System.Xml;
using System.Collections.Generic;

namespace Welbetor.FAM3.Library
{
    /// <summary>
    /// ฟังก์ชันสำหรับ XML document
    /// </summary>
    public sealed class LibXml
    {
        /// <summary>
        /// อนุกรมรายการของการรวมคีย์กับเนื้อหา
        /// </summary>
        public class TextList : Dictionary<string, string>
        {
            /// <summary>
            /// เพิ่มรายการที่ไม่ใช่คีย์เดียวกันเข้าไป
            /// </summary>
            /// <param name="sKey">คีย์</param>
            /// <param name="sValue">สาระสำคัญ ที่จะเพิ่ม</param>
            public void AddEx(string sKey, string sValue)
            {
                try
                {
                    // The first value stored for a key is kept and later ones are ignored. A null
                    // key makes ContainsKey throw, which is swallowed, so nothing is added.
                    if (ContainsKey(sKey) == false)
                        base[sKey] = sValue;
                }
                catch
                { }
            }

            /// <summary>
            /// อ่านหาสาระสำคัญจากคีย์
            /// </summary>
            /// <param name="sKey">คีย์ที่ต้องการ</param>
            /// <returns>สาระสำคัญ ที่หาได้</returns>
            public string GetValue(string sKey)
            {
                try
                {
                    // A missing key and a null key both give "", so a stored empty value cannot be
                    // told apart from an absent one.
                    if (ContainsKey(sKey) == true)
                        return base[sKey];
                }
                catch
                {
                }

                return "";
            }
        }

        /// <summary>
        /// อนุกรมรายการ node
        /// </summary>
        public class NodeList : List<XmlNode>
        {
        }

        /// <summary>
        /// อ่านหาสตริงใน Element
        /// </summary>
        /// <param name="oDoc">อ็อบเจ็ค XmlDocument</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <returns>สาระสำคัญ ถ้าไม่มี ""</returns>
        public static string GetStringFromDoc(XmlDocument oDoc, string sElement, string sNamespace)
        {
            string sReturn = "";

            try
            {
                // element ใน name space ไหน ถ้าไม่ระบุ อ่านแบบไม่ระบุชื่อ namespace
                XmlNodeList oList = oDoc.GetElementsByTagName(sElement, sNamespace);
                // Only the first element in document order is used. Any exception, such as a null
                // document, also yields "".
                if (oList.Count >= 1)
                {
                    sReturn = oList[0].InnerText;
                }
            }
            catch
            { }

            return sReturn;
        }

        /// <summary>
        /// อ่านหาสตริงใน Element
        /// </summary>
        /// <param name="oDoc">อ็อบเจ็ค XmlDocument</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <param name="sAttribute">คุณลักษณะของ element</param>
        /// <param name="sValue">ค่าประกอบด้วยคุณลักษณะ</param>
        /// <returns>สาระสำคัญ ถ้าไม่มี ""</returns>
        public static string GetStringFromDoc(XmlDocument oDoc, string sElement, string sNamespace, string sAttribute, string sValue)
        {
            string sReturn = "";

            try
            {
                // element ใน name space ไหน ถ้าไม่ระบุ อ่านแบบไม่ระบุชื่อ namespace
                XmlNodeList oList = oDoc.GetElementsByTagName(sElement, sNamespace);
                for (int t = 0; t < oList.Count; t++)
                {
                    XmlNode oNode = oList.Item(t);
                    XmlNode oAttr = oNode.Attributes.GetNamedItem(sAttribute);
                    // The first element whose attribute equals sValue exactly wins; later ones
                    // with the same value are not looked at.
                    if (oAttr != null && oAttr.Value.Equals(sValue))
                    {
                        sReturn = oNode.InnerText;
                        break;
                    }
                }
            }
            catch
            { }

            return sReturn;
        }

        /// <summary>
        /// อ่านหารายการปมทั้งหมด ที่มี element เดียวกัน
        /// </summary>
        /// <param name="oDoc">อ็อบเจ็ค XmlDocument</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <param name="sError"></param>
        /// <returns>รายการปมในรูปของสนาม</returns>
        public static XmlNodeList GetListFromDoc(XmlDocument oDoc, string sElement, string sNamespace, out string sError)
        {
            sError = "";

            try
            {
                // element ใน name space ไหน ถ้าไม่ระบุ อ่านแบบไม่ระบุชื่อ namespace
                return oDoc.GetElementsByTagName(sElement, sNamespace);
            }
            catch (Exception err)
            {
                sError = err.Message;
                // Null is the only failure signal. A search that finds nothing returns an empty
                // list with sError left as "".
                return null;
            }
        }
        
        /// <summary>
        /// อ่านหารายการคีย์/สาระสำคัญจาก element ที่มี element ภายใน ทุกอันเป็นอนุกรม
        /// </summary>
        /// <param name="oDoc">ค่าของผลการวิเคราะห์</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <param name="sError"></param>
        /// <returns>รายการ element เป็นอนุกรม ถ้าไม่มี จำนวนสนาม = 0 ถ้าผิดพลาด จำนวนสนาม &lt; 0</returns>
        public static LibXml.TextList GetTextListFromDoc(XmlDocument oDoc, string sElement, string sNamespace, out string sError)
        {
            sError = "";
            LibXml.TextList oText = new LibXml.TextList();

            try
            {
                // element ใน name space ไหน ถ้าไม่ระบุ อ่านแบบไม่ระบุชื่อ namespace
                XmlNodeList oList = oDoc.GetElementsByTagName(sElement, sNamespace);
                if (oList.Count > 0)
                {
                    string sKey, sValue;

                    // Only the first matching element is read. Every child node becomes an entry
                    // keyed by its Name, so text or comment children appear under names such as
                    // "#text". When two children share a name, AddEx keeps the first one's text.
                    for (int t = 0; t < oList.Item(0).ChildNodes.Count; t++)
                    {
                        sKey = oList.Item(0).ChildNodes[t].Name;
                        sValue = oList.Item(0).ChildNodes[t].InnerText;
                        oText.AddEx(sKey, sValue);
                    }
                }
            }
            catch (Exception err)
            {
                sError = err.Message;
                // On an exception the result is null with sError set, not a list with a negative
                // count.
                return null;
            }

            return oText;
        }

        /// <summary>
        /// อ่านหาคีย์/สาระสำคัญจาก element เป็นอนุกรม
        /// </summary>
        /// <param name="oDoc">ค่าของผลการวิเคราะห์</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <param name="sAttribute">ชื่อคุณลักษณะที่ระบุคีย์ ของ element</param>
        /// <param name="oText">รายการ element เป็นอนุกรม ถ้าไม่มี จำนวนสนาม = 0 ถ้าผิดพลาด จำนวนสนาม &lt; 0</param>
        /// <returns>จำนวน element เป็นอนุกรม ถ้าไม่มี จำนวนสนาม = 0 ถ้าผิดพลาด จำนวนสนาม &lt; 0</returns>
        public static int GetTextFromDoc(XmlDocument oDoc, string sElement, string sNamespace, string sAttribute, out LibXml.TextList oText)
        {
            oText = new LibXml.TextList();

            try
            {
                // element ใน name space ไหน ถ้าไม่ระบุ อ่านแบบไม่ระบุชื่อ namespace
                XmlNodeList oList = oDoc.GetElementsByTagName(sElement, sNamespace);
                if (oList.Count >= 1)
                {
                    for (int t = 0; t < oList.Count; t++)
                    {
                        XmlNode oNode = oList.Item(t);
                        XmlNode oAttr = oNode.Attributes.GetNamedItem(sAttribute);
                        if (oAttr != null)
                        {
                            // Keys come from the attribute value, and a later element with the
                            // same value overwrites the earlier text, unlike AddEx. The count
                            // returned is of distinct keys, not of elements.
                            oText[oAttr.Value] = oNode.InnerText;
                        }
                    }
                }
            }
            catch
            { }

            // An exception part way through is swallowed, and the count covers only entries stored
            // before it.
            return oText.Count;
        }

        /// <summary>
        /// หาตามคีย์/สาระสำคัญจาก element เป็นอนุกรม
        /// </summary>
        /// <param name="oList">รายการปม</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sAttribute">ชื่อคุณลักษณะที่ระบุคีย์ ของ element</param>
        /// <param name="oText">รายวรรค สาระสำคัญ</param>
        /// <returns>จำนวนรายการ</returns>
        public static int GetTextFromList(XmlNodeList oList, string sElement, string sAttribute, out LibXml.TextList oText)
        {
            oText = new LibXml.TextList();

            try
            {
                for (int t = 0; t < oList.Count; t++)
                {
                    XmlNode oNode = oList.Item(t);
                    // string.Equals compares ordinally and case-sensitively against the node's
                    // qualified name, including any prefix. A null sElement throws, which is
                    // swallowed, giving 0.
                    if (sElement.Equals(oNode.Name))
                    {
                        XmlNode oAttr = oNode.Attributes.GetNamedItem(sAttribute);
                        if (oAttr != null)
                        {
                            oText[oAttr.Value] = oNode.InnerText;
                        }
                    }
                }
            }
            catch
            { }

            return oText.Count;
        }

        /// <summary>
        /// หาสตริงจากรายการต้นไม้
        /// </summary>
        /// <param name="oList">รายการต้นไม้</param>
        /// <param name="sElement">ต้นไม้ element</param>
        /// <returns>สตริง ถ้าหาไม่เจอ ""</returns>
        public static string GetStringFromList(XmlNodeList oList, string sElement)
        {
            XmlNode oNode = LibXml.GetNodeFromList(oList, sElement);
            // "" is returned both when no node matches and when the matching node has no text.
            return (oNode == null) ? "" : oNode.InnerText;
        }

        /// <summary>
        /// หาสตริงเป็นอนุกรม
        /// </summary>
        /// <param name="oList">รายการต้นไม้</param>
        /// <param name="sElement">ต้นไม้ element</param>
        /// <returns>อนุกรมสตริง</returns>
        public static List<string> GetStringsFromList(XmlNodeList oList, string sElement)
        {
            List<string> oReturns = new List<string>();

            try
            {
                for (int t = 0; t < oList.Count; t++)
                {
                    XmlNode oNode = oList.Item(t);
                    if (sElement.Equals(oNode.Name))
                    {
                        oReturns.Add(oNode.InnerText);
                    }
                }
            }
            catch
            { }

            return oReturns;
        }

        /// <summary>
        /// หาปม
        /// </summary>
        /// <param name="oDoc">XmlDocument</param>
        /// <param name="sTagName">ชื่อ element</param>
        /// <param name="sNamespace">ชื่อ namespace ถ้าไม่ระบุ ใส่ "" เนะ</param>
        /// <returns>ปม</returns>
        public static XmlNode GetNodeFromDoc(XmlDocument oDoc, string sTagName, string sNamespace)
        {
            // This lookup has no try block, unlike the others, so a null document or name throws
            // to the caller.
            XmlNodeList oList = oDoc.GetElementsByTagName(sTagName, sNamespace);
            if (oList.Count <= 0)
                return null;
                
                return oList[0];
        }

        /// <summary>
        /// หาปม
        /// </summary>
        /// <param name="oList">รายการต้นไม้</param>
        /// <param name="sElement">ต้นไม้ element</param>
        /// <returns>ปม</returns>
        public static XmlNode GetNodeFromList(XmlNodeList oList, string sElement)
        {
            try
            {
                for (int t = 0; t < oList.Count; t++)
                {
                    XmlNode oNode = oList.Item(t);
                    if (sElement.Equals(oNode.Name))
                    {
                        return oNode;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// หาปม เป็นอนุกรม
        /// </summary>
        /// <param name="oList">รายการต้นไม้</param>
        /// <param name="sElement">ต้นไม้ element</param>
        /// <param name="oNodeList">อนุกรมของปม ประกอบด้วยสนาม</param>
        /// <returns>จำนวนปม</returns>
        public static bool GetNodeArrayFromList(XmlNodeList oList, string sElement, out NodeList oNodeList)
        {
            oNodeList = new NodeList();

            try
            {
                foreach (XmlNode oNode in oList)
                {
                    if (sElement.Equals(oNode.Name))
                    {
                        oNodeList.Add(oNode);
                    }
                }
            }
            catch
            {
                // False comes only from an exception, and nodes added before it stay in oNodeList.
                // An empty or unmatched list still gives true.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ดูว่า มีคุณลักษณะ ให้ค่าปมนี้ ด้วยชื่อคุณลักษณะนี้ หรือเปล่า
        /// </summary>
        /// <param name="oNode">ปม</param>
        /// <param name="sAttrName">ชื่อคุณลักษณะปม</param>
        /// <returns>สตริง ถ้าคุณลักษณะ ให้ค่าปมนี้ ด้วยชื่อคุณลักษณะนี้ ถ้าไม่ ""</returns>
        public static string GetAttrString(XmlNode oNode, string sAttrName)
        {
            try
            {
                XmlNode oAttr = oNode.Attributes.GetNamedItem(sAttrName);
                // For an attribute node InnerText is its value. A null node or a missing attribute
                // gives "".
                if (oAttr != null)
                    return oAttr.InnerText;
            }
            catch
            {}

            return "";
        }

        /// <summary>
        /// หาปม ที่ถัดไป
        /// </summary>
        /// <param name="oReader">XmlTextReader</param>
        /// <returns>TRUE กรณีอ่านจบ Text node</returns>
        public static bool MoveNext(XmlTextReader oReader)
        {
            // At least one Read happens, so the current node is always left behind. Whitespace,
            // comments, processing instructions, declarations and other node types are skipped.
            // True means the reader is on a start tag, text, CDATA or end tag; false means input
            // ran out.
            oReader.Read();

            while (oReader.EOF == false)
            {
                switch (oReader.NodeType)
                {
                    case XmlNodeType.Element:
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.EndElement:
                        return true;
                }

                oReader.Read();
            }

            return false;
        }

        /// <summary>
        /// หาปม ที่ element เดียวกัน
        /// </summary>
        /// <param name="oReader">XmlTextReader</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sStop">ชื่อ element ที่จะหยุดซีก</param>
        /// <returns>TRUE ถ้าหาเจอ</returns>
        public static bool MoveSpecifiedElement(XmlTextReader oReader, string sElement, string sStop)
        {
            while (oReader.EOF == false)
            {
                // A match is tested at the current node and the reader is not advanced on success.
                // Calling again without reading on returns the same element. The stop name is
                // checked only against start tags, and when sElement equals sStop the match wins.
                if (oReader.NodeType == XmlNodeType.Element)
                {
                    if (oReader.Name.Equals(sElement) == true)
                    {
                        return true;
                    }
                    else if (oReader.Name.Equals(sStop) == true)
                    {
                        return false;
                    }

                    oReader.Read();
                }
                else
                {
                    oReader.Read();
                }
            }

            return false;
        }

        /// <summary>
        /// หาปม ที่ element เดียวกัน ประกอบด้วยค่าตัวเลข เรียงลำดับจากน้อย ไปมาก
        /// </summary>
        /// <param name="oReader">XmlTextReader</param>
        /// <param name="sElement">ชื่อ element</param>
        /// <param name="sAttrName">ชื่อของคุณลักษณะที่มีค่าเป็นตัวเลข</param>
        /// <param name="iAttrValue">ค่าคุณลักษณะ</param>
        /// <returns></returns>
        public static bool MoveSpecifiedElementAttribute(XmlTextReader oReader, string sElement, string sAttrName, int iAttrValue)
        {
            try
            {
                // The scan assumes matching elements come in ascending order of the numeric
                // attribute. Searching for 5 in values 1, 3, 5 returns true on the third, while 1,
                // 3, 7 returns false at 7 without reading further. An element lacking the
                // attribute, or a value int.Parse rejects, also ends the search with false.
                while (oReader.EOF == false)
                {
                    // Element names are never empty, so passing "" as the stop name lets no start
                    // tag end the scan early.
                    if (MoveSpecifiedElement(oReader, sElement, "") == true)
                    {
                        if (oReader.MoveToAttribute(sAttrName) == true)
                        {
                            int iValue = int.Parse(oReader.Value);
                            if (iValue == iAttrValue)
                            {
                                // MoveToAttribute left the reader on the attribute; this puts it
                                // back on the matched element for the caller.
                                oReader.MoveToElement();
                                return true;
                            }
                            else if (iValue > iAttrValue)
                            {
                                return false;
                            }

                            // Without this step MoveSpecifiedElement would return the same element
                            // again at once and the loop would never end. Reading from the
                            // attribute position moves on past the element.
                            LibXml.MoveNext(oReader);
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    return false;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// เกาะตามอนุกรมของคุณลักษณะ
        /// </summary>
        /// <param name="oReader">การ์ด reader</param>
        /// <param name="oDoc">XmlDocument</param>
        /// <param name="oNode">ปม</param>
        public static void AppendAttributes(XmlTextReader oReader, XmlDocument oDoc, XmlNode oNode)
        {
            if (oReader.HasAttributes == true)
            {
                // This leaves the reader on the last attribute, not the element. Element
                // properties must be read before this call or after MoveToElement.
                while (oReader.MoveToNextAttribute())
                {
                    XmlAttribute attr = oDoc.CreateAttribute(oReader.Name);
                    attr.Value = oReader.Value;
                    oNode.Attributes.Append(attr);
                }
            }
        }
        
        /// <summary>
        /// สร้างปม
        /// </summary>
        /// <param name="oReader">ลูกน้อง reader</param>
        /// <param name="oDoc">XmlDocument</param>
        /// <param name="oParent">ปม Parent</param>
        /// <param name="oNode">แทนที่ของปม</param>
        /// <returns>TRUE ถ้าสำเร็จ</returns>
        public static bool CreateXmlNode(XmlTextReader oReader, XmlDocument oDoc, XmlNode oParent, out XmlNode oNode)
        {
            // The element is built from the reader's qualified name alone. It is attached to
            // oParent only once complete. With a null oParent the node is returned detached for
            // the caller to place. Reader exceptions are not caught here.
            XmlNode oThis = oDoc.CreateElement(oReader.Name);
            oNode = oThis;

            // IsEmptyElement is read here, before AppendAttributes moves the reader onto the
            // attributes. On an attribute node the property is false, so a self-closing element
            // would then be taken as having content.
            if (oReader.IsEmptyElement == true)
            {
                AppendAttributes(oReader, oDoc, oThis);

                if (oParent != null)
                    oParent.AppendChild(oThis);

                return true;
            }
            else
            {
                AppendAttributes(oReader, oDoc, oThis);

                LibXml.MoveNext(oReader);
                if (oReader.NodeType == XmlNodeType.Text)
                {
                    // Setting InnerText replaces all children of the element. It is done only
                    // here, before the loop below appends any child element or later text.
                    oThis.InnerText = oReader.Value;

                    LibXml.MoveNext(oReader);
                    if (oReader.NodeType == XmlNodeType.EndElement && oReader.Name.Equals(oThis.Name))
                    {
                        if (oParent != null)
                            oParent.AppendChild(oThis);

                        return true;
                    }
                }

                // ข้อความตามด้วยปมลูก ทำต่อในลูปเดียวกัน
                while (oReader.EOF == false)
                {
                    // The reader enters this loop already on the node after the opening tag, or
                    // after leading text. That node can be a child element, CDATA, an end tag or
                    // another node. Each pass handles the current node first and advances only at
                    // the bottom.
                    if (oReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (oReader.Name.Equals(oThis.Name) == true)
                        {
                            // หาเจอ ทำงานเสร็จ
                            if (oParent != null)
                                oParent.AppendChild(oThis);

                            return true;
                        }
                    }
                    else if (oReader.NodeType == XmlNodeType.Element)
                    {
                        XmlNode oChild;
                        // On success the recursive call has already appended the child to oThis.
                        // It leaves the reader on the child's last node, so the MoveNext below
                        // steps past it.
                        if (CreateXmlNode(oReader, oDoc, oThis, out oChild) == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // ข้อความหรือ CDATA หลังปมลูก
                        oThis.AppendChild(oDoc.CreateTextNode(oReader.Value));
                    }

                    LibXml.MoveNext(oReader);
                }
            }

            // Input ended before this element's end tag. oNode still refers to the partly built
            // element, which has not been added to oParent.
            return false;
        }
    }
}
