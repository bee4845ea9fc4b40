/*
 * Reads an XML response file and copies the dealer number, claim number, pre-authorization number,
 * attachment id and attachment file name into read-only properties. LoadFile finds the advisory
 * elements by prefixed tag name and walks DataArea, ServiceProcessingAdvisory and Header by local
 * name. It hands each Disposition to ReadDisposition, which fills the claim and attachment fields.
 * A file without the advisory element is passed to modComm.HandleAttachBod and reported as false,
 * and load or parse errors go to modComm.HandleException and also give false. The fields are not
 * cleared between calls, so a reused instance can keep values from an earlier file.
 */
using System;
using System.Xml;

namespace TALRARA.Attachment
{
    internal class clsRAttach
    {
        /// <summary>
        /// Filled from Header/SecondaryDealerNumber; stays empty when that element is absent.
        /// </summary>
        private string _BAC = string.Empty;
        private string _claimNumber = string.Empty;
        private string _preAuthNum = string.Empty;
        private string _attachFileName = string.Empty;
        private string _attachId = string.Empty;

        internal string BAC
        {
            get { return _BAC; }
        }

        internal string ClaimNumber
        {
            get { return _claimNumber; }
        }

        internal string PreAuthNum
        {
            get { return _preAuthNum; }
        }

        internal string AttachFileName
        {
            get { return _attachFileName; }
        }

        internal string AttachId
        {
            get { return _attachId; }
        }

        /// <summary>
        /// Returns true when at least one advisory element was found and walked, even if none of
        /// the expected children were present. True therefore does not mean that every property was
        /// filled.
        /// </summary>
        internal bool LoadFile(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, Load does not fetch external DTDs or entities that the file
            // refers to.
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.Load(fileName);
                // GetElementsByTagName matches the qualified name, so only elements written with
                // the prefix s are found. For example, a root named ShowServiceProcessingAdvisory
                // under a default namespace gives Count 0 and takes the false branch.
                XmlNodeList confirmations = xmlDoc.GetElementsByTagName("s:ShowServiceProcessingAdvisory");
                if (confirmations.Count > 0)
                {
                    // Each match is walked in document order, so when several exist, a later one
                    // overwrites fields set by an earlier one.
                    foreach (XmlNode entity in confirmations)
                    {
                        switch (entity.LocalName)
                        {
                            // Every node matched above has this local name, so this case always
                            // applies. At the deeper levels, any child whose local name is not
                            // listed is skipped.
                            case "ShowServiceProcessingAdvisory":
                                foreach (XmlNode entityChild in entity)
                                {
                                    switch (entityChild.LocalName)
                                    {
                                        case "DataArea":
                                            foreach (XmlNode advisory in entityChild)
                                            {
                                                switch (advisory.LocalName)
                                                {
                                                    case "ServiceProcessingAdvisory":
                                                        foreach (XmlNode child in advisory)
                                                        {
                                                            switch (child.LocalName)
                                                            {
                                                                case "Header":
                                                                    foreach (XmlNode header in child)
                                                                    {
                                                                        switch (header.LocalName)
                                                                        {
                                                                            case "SecondaryDealerNumber":
                                                                                // InnerText joins the text of all descendants, so
                                                                                // any markup inside the element is flattened into
                                                                                // one string.
                                                                                _BAC = header.InnerText;
                                                                                break;
                                                                            case "Disposition":
                                                                                ReadDisposition(header);
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // The whole loaded document is passed on before the method returns false.
                    modComm.HandleAttachBod(xmlDoc);
                    return false;
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "clsRAttach");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Walks Disposition, RepairOrder and WarrantyClaim by local name only. Namespaces are
        /// ignored at every level, so an element with a matching local name in any namespace is
        /// read.
        /// </summary>
        private void ReadDisposition(XmlNode child)
        {
            foreach (XmlNode disposition in child)
            {
                switch (disposition.LocalName)
                {
                    case "RepairOrder":
                        foreach (XmlNode repairOrder in disposition)
                        {
                            switch (repairOrder.LocalName)
                            {
                                case "WarrantyClaim":
                                    foreach (XmlNode warranty in repairOrder)
                                    {
                                        switch (warranty.LocalName)
                                        {
                                            case "OEMClaimNumber":
                                                _claimNumber = warranty.InnerText;
                                                break;
                                            // Only AttachmentId and Filename inside Attachment are
                                            // read; with several Attachment elements, the values
                                            // of the last one remain.
                                            case "Attachment":
                                                foreach (XmlNode att in warranty)
                                                {
                                                    switch (att.LocalName)
                                                    {
                                                        case "AttachmentId":
                                                            _attachId = att.InnerText;
                                                            break;
                                                        case "Filename":
                                                            _attachFileName = att.InnerText;
                                                            break;
                                                    }
                                                }
                                                break;
                                            // Read only as a direct child of WarrantyClaim; an
                                            // element of this name nested deeper is not picked up.
                                            case "AuthorizationNumber":
                                                _preAuthNum = warranty.InnerText;
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
        }
    }
}
