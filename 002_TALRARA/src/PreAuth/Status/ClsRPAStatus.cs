/*
 * Reads an XML status document into a list of repair-order records that callers fetch through
 * RepairData. LoadFile loads the file and walks down ShowServiceProcessingAdvisory, DataArea,
 * ServiceProcessingAdvisory, Header and Disposition. It hands each Disposition element to
 * ReadDisposition, which builds one RepairOrder and appends it to a shared dictionary. That
 * dictionary is never cleared, so each successful LoadFile call adds to the records from earlier
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TALRARA.PreAuth.Status
{
	internal class ClsRPAStatus
	{
#region "Properties"
		/// <summary>
		/// Holds each value as raw element text; every field starts as an empty string, so an
		/// element that never appears reads back as empty rather than null.
		/// </summary>
		internal class RepairOrder
		{

			string _RONum = string.Empty;
			internal string RONum {
				get { return _RONum; }
				set { _RONum = value; }
			}

			string _VIN = string.Empty;
			internal string VIN {
				get { return _VIN; }
				set { _VIN = value; }
			}

			string _ROOpenDate = string.Empty;
			internal string ROOpenDate {
				get { return _ROOpenDate; }
				set { _ROOpenDate = value; }
			}

			string _AuthorizationNum = string.Empty;
			internal string AuthorizationNum {
				get { return _AuthorizationNum; }
				set { _AuthorizationNum = value; }
			}

			string _StatusText = string.Empty;
			internal string StatusText {
				get { return _StatusText; }
				set { _StatusText = value; }
			}

			string _Comments = string.Empty;
			internal string Comments {
				get { return _Comments; }
				set { _Comments = value; }
			}
		}
		/// <summary>
		/// Stays null until the first Disposition is read; keys are the count at insertion time, so
		/// they run 0, 1, 2 in reading order.
		/// </summary>
		Dictionary<int, RepairOrder> _repairOrderList = null;
		internal RepairOrder[] RepairData {
			get {
				// Callers get null, not an empty array, when no Disposition has been read, even
				// after a successful load.
				if ((_repairOrderList == null)) {
					return null;
				}
				// The array is a new snapshot, but its elements are the same RepairOrder objects
				// held in the dictionary.
				RepairOrder[] copy = new RepairOrder[_repairOrderList.Count];
				_repairOrderList.Values.CopyTo(copy, 0);
				return copy;
			}
		}
#endregion
		/// <summary>
		/// Load the RO Status file
		/// </summary>
		internal bool LoadFile(string fileName)
		{
			XmlDocument xmldoc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities named in the file.
			xmldoc.XmlResolver = null;
			try {
				xmldoc.Load(fileName);

				//Get the ShowServiceProcessingAdvisory node
				XmlNodeList rootNodes = xmldoc.GetElementsByTagName("s:ShowServiceProcessingAdvisory");
				// GetElementsByTagName matches the qualified name, so the root must carry the
				// prefix "s"; any other prefix gives zero matches and takes the failure branch.
				if (rootNodes.Count > 0) {

					//Go through the various Node types until we get to the Disposition
					foreach (XmlNode ShowServiceProcessingAdvisory in rootNodes) {
						// Each level matches on LocalName, ignoring prefixes, and silently skips
						// elements with any other name.
						switch (ShowServiceProcessingAdvisory.LocalName) {
							case "ShowServiceProcessingAdvisory":
								foreach (XmlNode DataArea in ShowServiceProcessingAdvisory) {
									switch (DataArea.LocalName) {
										case "DataArea":
											foreach (XmlNode ServiceProcessingAdvisory in DataArea) {
												switch (ServiceProcessingAdvisory.LocalName) {
													case "ServiceProcessingAdvisory":
														foreach (XmlNode Header in ServiceProcessingAdvisory) {
															switch (Header.LocalName) {
																case "Header":
																	//Get the Disposition nodes under Header.
																	//We need to deal with all the repairorder nodes under Disposition
																	foreach (XmlNode Disposition in Header) {
																		switch (Disposition.LocalName) {
																			case "Disposition":
																				this.ReadDisposition(Disposition);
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
				} else {
					// Returns false without touching records already stored.
					modComm.HandleBod(xmldoc, "clsRPAStatus", true);
					return false;
				}
			} catch (System.Exception ex) {
				// Dispositions read before the exception stay in the list even though false is
				// returned.
				modComm.HandleException(ex, "clsRPAStatus");
				return false;
			}
			return true;
		}
		/// <summary>
		/// Function to add repairorder object to a collection
		/// </summary>
		private void ReadDisposition(XmlNode child)
		{
			if ((_repairOrderList == null)) {
				_repairOrderList = new Dictionary<int, RepairOrder>();
			}

			// One record per Disposition; if a Disposition holds several RepairOrder or Job
			// elements, later values overwrite earlier ones in this same object.
			RepairOrder ro = new RepairOrder();
			foreach (XmlNode RepairOrder in child) {
				switch (RepairOrder.LocalName) {
					case "RepairOrder":
						foreach (XmlNode value in RepairOrder) {
							switch (value.LocalName) {
								case "DocumentId":
									ro.RONum = value.InnerText;
									break;
								case "VIN":
									ro.VIN = value.InnerText;
									break;
								case "RepairOrderOpenedDate":
									ro.ROOpenDate = value.InnerText;
									break;
								case "WarrantyClaim":
									foreach (XmlNode job in value) {
										switch (job.LocalName) {
											case "Job":
												//The DispositionReason element holds the status and comments
												foreach (XmlNode node in job) {
													switch (node.LocalName) {
														case "DispositionReason":
															foreach (XmlNode innernode in node) {
																switch (innernode.LocalName) {
																	case "DispositionStatus":
																		ro.StatusText = innernode.InnerText;
																		break;
																	case "DispositionReasonCodeDesc":
																		ro.Comments = innernode.InnerText;
																		break;
																}
															}
															break;
													}
												}
												break;
											// AuthorizationNumber is read as a sibling of Job
											// directly under WarrantyClaim, not from inside Job.
											case "AuthorizationNumber":
												ro.AuthorizationNum = job.InnerText;
												break;
										}
									}
									break;
							}
						}
						break;
				}
			}
			// Example: after two dispositions the count is 2, so the third record gets key 2.
			_repairOrderList.Add(_repairOrderList.Count, ro);
		}
	}
}
