/*
 * Reads a service processing advisory XML reply from a file and takes four repair order values out
 * of it: the document id, VIN, opened date and warranty claim authorization. LoadFile finds the
 * prefixed root elements and walks down through DataArea, ServiceProcessingAdvisory and Header by
 * local name. It hands each Header to ReadReply, which fills the backing fields that the
 * properties expose. Callers should run LoadFile and check its result before reading the
 * properties.
 */
using System;
using System.Data.SqlClient;
using System.Xml;

namespace TALRARA
{
    class clsRPreAuth
    {
        /// <summary>
        /// These start as empty strings and LoadFile never clears them, so a value missing from a
        /// later file keeps whatever an earlier load or a setter left there.
        /// </summary>
        private string _RONum = string.Empty, _VIN = string.Empty, _ROOpenDate = string.Empty, _AuthorizationNum = string.Empty;
        internal string RONum { get { return _RONum; } set { _RONum = value; } }
        internal string VIN { get { return _VIN; } set { _VIN = value; } }
        internal string ROOpenDate { get { return _ROOpenDate; } set { _ROOpenDate = value; } }
        internal string AuthorizationNum { get { return _AuthorizationNum; } set { _AuthorizationNum = value; } }
        /// <summary>
        /// Returns true whenever at least one s:ShowServiceProcessingAdvisory element exists, even
        /// if none of the four values was found. Returns false after passing the document to
        /// modComm.HandleBod when no such element exists, or after modComm.HandleException when
        /// loading or reading throws.
        /// </summary>
        internal bool LoadFile(string FileName)
        {
            XmlDocument LoadXML = new XmlDocument();
            try
            {
                 LoadXML.Load(FileName);

                // The search uses the qualified name, so it matches only elements written with the
                // s prefix; an element with another prefix or no prefix gives an empty list.
                XmlNodeList MainNodeList = LoadXML.GetElementsByTagName("s:ShowServiceProcessingAdvisory");
                if (MainNodeList.Count > 0) 
                {

                    foreach (XmlNode Node in MainNodeList)
                    {
                        switch (Node.LocalName)
                        {
                            case "ShowServiceProcessingAdvisory":
                                {
                                    foreach (XmlNode Node2 in Node)
                                    {
                                        switch (Node2.LocalName)
                                        {
                                            case "DataArea":
                                                {
                                                    foreach (XmlNode NodeDataArea in Node2)
                                                    {
                                                        switch (NodeDataArea.LocalName)
                                                        {
                                                            case "ServiceProcessingAdvisory":
                                                                {
                                                                    // Every Header found on this path is read in turn,
                                                                    // so when there are several, values from the last
                                                                    // Header read overwrite earlier ones.
                                                                    foreach (XmlNode Node3 in NodeDataArea)
                                                                    {
                                                                        switch (Node3.LocalName)
                                                                        {
                                                                            case "Header":
                                                                                {
                                                                                    ReadReply(Node3);
                                                                                    break;
                                                                                }
                                                                        }
                                                                    }
                                                                    break;
                                                                }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }

                                    }
                                    break;
                                }
                        }

                    }
                    return true;
                
                }


                // Reached only when no root element matched; the whole document is handed over
                // before failure is reported.
                modComm.HandleBod(LoadXML,"clsRPreAuth",true);
                return false;
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "clsRPreAuth");
                return false;
            }
        }
        /// <summary>
        /// Children are matched by local name only, so namespace prefixes below the Header make no
        /// difference. Elements outside Disposition and RepairOrder are ignored, and fields with no
        /// matching element keep their prior values.
        /// </summary>
        internal void ReadReply(XmlNode Node)
        {
            foreach (XmlNode Node2 in Node)
            {
                switch (Node2.LocalName)
                {
                    case "Disposition":
                        {
                            foreach (XmlNode Node3 in Node2)
                            {
                                switch (Node3.LocalName)
                                {
                                    case "RepairOrder":
                                        {
                                            foreach (XmlNode Node4 in Node3)
                                            {
                                                switch (Node4.LocalName)
                                                {
                                                    case "DocumentId": _RONum = Node4.InnerText.ToString(); break;
                                                    case "VIN": _VIN = Node4.InnerText.ToString(); break;
                                                    case "RepairOrderOpenedDate": _ROOpenDate = Node4.InnerText.ToString(); break;
                                                    // Only the text of the first child of WarrantyClaim
                                                    // is kept. If WarrantyClaim has no children,
                                                    // ChildNodes[0] is null and the read throws; when
                                                    // called from LoadFile, its catch reports this and
                                                    // returns false.
                                                    case "WarrantyClaim": _AuthorizationNum = Node4.ChildNodes[0].InnerText.ToString(); break;

                                                }
                                            }
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                }
            }
        } 
    }
}
