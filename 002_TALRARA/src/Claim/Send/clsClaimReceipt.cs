/*
 * Reads a receipt acknowledgment XML file into a ConfirmServiceAdvisoryReceipt. LoadFile finds
 * acknowledgment elements by exact tag name, walks the Detail children of each and copies five
 * values into the single Receipt instance. If there are several matches, later values overwrite
 * earlier ones. When no element matches, the document goes to modComm.HandleBod, and any exception
 * goes to modComm.HandleException; in both cases the method returns false.
 */
using System;
using System.Xml;

namespace TALRARA.Claim.Send
{
	/// <summary>
	/// Summary description for clsClaimReceipt.
	/// </summary>
	internal class clsClaimReceipt
	{
		/// <summary>
		/// The single result instance is never reset, so a value missing from a later file keeps
		/// what an earlier load stored.
		/// </summary>
		internal ConfirmServiceAdvisoryReceipt Receipt = new ConfirmServiceAdvisoryReceipt();

        internal bool LoadFile(string FileName)
        {
			XmlDocument doc = new XmlDocument();
			XmlNodeList nodes;

			try
			{
				doc.Load(FileName); //Load the confirmation file

				//Get Detail Node
				nodes = doc.GetElementsByTagName("s:ServiceAdvisoryReceiptAcknowledgment");
				
                // GetElementsByTagName matches the qualified name, so only elements written with
                // the prefix "s" are found.
                if (nodes.Count > 0)
				{
					foreach (XmlNode parent in nodes)
					{
                        foreach (XmlNode child in parent)
                        {
                            // Only Detail children are read; every other child of the
                            // acknowledgment is ignored.
                            switch (child.LocalName)
							{
								case "Detail":
                                    foreach (XmlNode node in child)
                                    {
                                        switch (node.LocalName)
                                        {
                                            case "DocumentId":
                                                Receipt.DocumentId = node.InnerText;
                                                break;
                                            case "VIN":
                                                Receipt.Vin = node.InnerText;
                                                break;
                                            case "JobNumber":
                                                int num = 0;
                                                // A non-numeric job number is stored as 0.
                                                if (!int.TryParse(node.InnerText, out num))
                                                {
                                                    num = 0;
                                                }
                                                Receipt.JobNum = num;
                                                break;
                                            case "ClaimType":
                                                Receipt.ClaimType = node.InnerText;
                                                break;
                                            case "ReturnedAmount":
                                                decimal ret = new decimal(0);
                                                // Parsing uses the current culture; text that cannot
                                                // be parsed gives 0.
                                                if (!decimal.TryParse(node.InnerText, out ret))
                                                {
                                                    ret = new decimal(0);
                                                }
                                                Receipt.ReturnAmount = ret;
                                                break;

                                        }
                                    }
									break;
							}

						}

					}

				}
				else
				{
					modComm.HandleBod(doc, "None", true);
					return false;
				}
	 
			
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "clsTransSum");
				return false;
			}
			
			return true;
		}
	}//End of clas clsClaimReceipt
    /// <summary>
    /// Holds the parsed receipt fields; unset fields default to empty strings and zeros.
    /// </summary>
    internal class ConfirmServiceAdvisoryReceipt
    {
        private string _documentId = string.Empty;
        private string _vin = string.Empty;
        private int _jobNum = 0;
        private string _claimType = string.Empty;
        private decimal _returnAmount = 0;
        internal string DocumentId
        {
            get { return _documentId; }
            set { _documentId = value; }
        }
        internal string Vin
        {
            get { return _vin; }
            set { _vin = value; }
        }
        internal int JobNum
        {
            get { return _jobNum; }
            set { _jobNum = value; }
        }
        internal string ClaimType
        {
            get { return _claimType; }
            set { _claimType = value; }
        }
        internal decimal ReturnAmount
        {
            get { return _returnAmount; }
            set { _returnAmount = value; }
        }
    }
}
