/*
 * Holds the program's shared text in nested classes of constants: number formats, column names for
 * the job card, job, parts, serial number, labor time, net item and sublet data, names of the
 * standard code tables, message box and grid text, and the namespace URIs, prefixes, attribute
 * names and element names used to build XML messages. Every value is a const, so it is compiled
 * into each place that reads it. Used as XML names or values, these strings are matched
 * case-sensitively. XmlHelper.WriteStarEnvelope reads the XmlAttributes and XmlSchema groups to
 * open a message's root element. XmlFileNames adds relative paths for the XML message files and
 * the one method with behavior, VerifyXmlDirectory, which has to run before any of those paths is
 * written.
 */
using System;

namespace TALRARA
{
    /// <summary>
    /// Contains only const members and nested classes, so nothing here is created or changed at run
    /// time; callers reach each value through the class names, as XmlHelper does with
    /// StringConstants.XmlAttributes.Star.
    /// </summary>
    class StringConstants
    {
        //These are the standard format strings for variable types
        internal const string DollarValue = "#,###.00";
        internal const string Required = "*";
        /// <summary>
        /// As a .NET custom numeric format string, "0" prints the value rounded to a whole number
        /// with at least one digit, so zero prints as "0". DollarValue prints zero differently.
        /// </summary>
        internal const string Zero = "0";
        /// <summary>
        /// Same text that DollarValue yields for zero: with the custom format "#,###.00" the #
        /// places print no leading zero, so 0 gives ".00", 0.5 gives ".50", 1234.5 gives "1,234.50"
        /// and -1234.5 gives "-1,234.50".
        /// </summary>
        internal const string ZeroDecimal = ".00";
        /// <summary>
        /// This is the outer StringConstants.Environment, a value. XmlAttributes.Environment is a
        /// different member holding the attribute name "environment". Inside XmlAttributes the
        /// simple name Environment refers to the nested one.
        /// </summary>
        internal const string Environment = "Prod";

        /// <summary>
        /// These are the Column Name constants for the Job Card Table.
        /// </summary>
        internal class JobCardTableColumns
        {
            //col since 8.3.0
            internal const string RONum = "RO_Num";
            internal const string SecRefNum = "SecRefNum";
            internal const string BAC = "BAC";
            internal const string VIN = "VIN";
            internal const string OtherOEM = "OtherOEM";
            /// <summary>
            /// The same field can be spelled differently in different classes: OpenDate here is
            /// "OpenDate", but JobTableColumns.OpenDate is "Open_Date". Take the name from the
            /// class that matches the table being read.
            /// </summary>
            internal const string OpenDate = "OpenDate";
            internal const string AdvisorNum = "AdvisorNum";
            internal const string AdvisorGMIN = "AdvisorGMIN";
            internal const string Mileage = "Mileage";
            internal const string MileageUnit = "MileageUnit";
            internal const string ForeignTourist = "ForeignTourist";
            internal const string FullDebit = "FullDebit";
            internal const string Adjustment = "Adjustment";
            internal const string AdjustReason = "AdjustReason";
            internal const string Name = "Name";
            internal const string FirstName = "FirstName";
            internal const string MiddleInitial = "MiddleInitial";
            internal const string LastName = "LastName";
            internal const string HomePhone = "HomePhone";
            internal const string WorkPhone = "LastPhone";
            internal const string VehicleYear = "VehicleYear";
            internal const string VehicleMake = "VehicleMake";
            internal const string VehicleModel = "VehicleModel";
            internal const string ServiceBody = "ServiceBody";
            internal const string ROStatus = "ROStatus";
            internal const string ClaimSubmitted = "ClaimSubmitted";
            internal const string ClaimSubmittedDate = "ClaimSubmittedDate";
        }//end job card table

        /// <summary>
        /// Column Names for the JobTable Fields
        /// </summary>
        internal class JobTableColumns
        {
            //Col
            internal const string RONum = "RO_Num";
            /// <summary>
            /// RONum, OpenDate and LineNumber have the same text here and in PartsTableColumns. A
            /// row from either table can therefore be read by these three names.
            /// </summary>
            internal const string OpenDate = "Open_Date";
            internal const string LineNumber = "Line_Number";
            internal const string BAC = "BAC";
            internal const string RepairDLStatus = "Repair_Download_Status";
            internal const string ClaimType = "Claim_Type";
            internal const string CompleteDate = "Complete_Date";
            internal const string TransactionType = "Transaction_Type";
            internal const string TransactionFlag = "Transaction_Flag";
            internal const string PartCount = "Part_Count";
            internal const string FailedPart = "Failed_Part";
            internal const string FailedPartDesc = "Failed_Part_Description";
            internal const string FailCode = "Fail_Code";
            internal const string FailDesc = "Fail_Description";
            /// <summary>
            /// Several constant names here are short forms that differ from their values. For
            /// example, CompCode is "Complaint_Code", Comp is "Complaint" and MiscComments is
            /// "Comments". Search by the value when tracing a column back to its constant.
            /// </summary>
            internal const string CompCode = "Complaint_Code";
            internal const string CompDesc = "Complaint_Description";
            internal const string CorrDesc = "Correction_Description";
            internal const string LaborOp = "Labor_Op";
            internal const string TechNo = "Tech_No";
            internal const string TechGMIN = "TechGMIN";
            internal const string LaborTime = "Labor_Time";
            internal const string OtherTime = "Other_Time";
            internal const string AuthCode = "Authorization_Code";
            internal const string Authorizer = "Authorization_Authorizer";
            internal const string MiscComments = "Comments";
            internal const string GMAuthComments = "GMAuthComments";
            internal const string SelfAuthComments = "SelfAuthComments";
            internal const string PreAuthComments = "PreAuthComments";
            internal const string CommentType = "Comment_Type";
            internal const string WaiveDeductible = "WaiveDeductible";
            internal const string LaborLevel = "Labor_Level";
            internal const string Comp = "Complaint";
            internal const string Cause = "Cause";
            internal const string Cure = "Cure";
            internal const string AddOnRepair = "Add-On_Repair";
            internal const string Carrier = "Carrier";
            internal const string ReceiptDate = "Receipt_Date";
            internal const string ReceiptNumber = "Receipt_Num";
            internal const string DamageCode = "Damage_Code";
            internal const string CustomerParticipation = "Cust_Part";
            internal const string LaborOpDepend = "LaborOp_Dependency_Code";
            internal const string AddLaborOpInfo = "Additional_LaborOp_Info";
            internal const string OrigJobCard = "Original_Job_Card_Number";
            internal const string OrigInstallDate = "Original_Install_Date";
            internal const string OrigInstallMile = "Original_Install_Milage";
            internal const string OrigInstallMileageUnit = "Original_Install_MileageUnit";
            internal const string PreAuthNumber = "PreAuthNumber";
            internal const string LaborRate = "LaborRate";
            internal const string OrigJobNum = "OrigJobNum";
            internal const string OEMClaimNumber = "OEMClaimNumber";
            internal const string OEMClaimVersionNumber = "OEMClaimVersionNumber";
            internal const string LineTotal = "LineTotal";
        }//end job table

        /// <summary>
        /// Column Names for the Parts Table
        /// </summary>
        internal class PartsTableColumns
        {
            internal const string RONum = "RO_Num";
            internal const string OpenDate = "Open_Date";
            internal const string LineNumber = "Line_Number";
            internal const string ItemID = "Item_ID";
            internal const string ItemQty = "Item_Quantity";
            internal const string ItemGroup = "Item_Group";
            internal const string FailedPart = "Failed_Part";
            internal const string PayType = "Pay_Type";
            /// <summary>
            /// The constant name and value differ: UnitCost reads the "Part_Cost" column.
            /// XmlTags.XML_UNITCOST is a separate element name, "UnitCost".
            /// </summary>
            internal const string UnitCost = "Part_Cost";
            internal const string PartSale = "Part_Sale";
            internal const string PartSource = "Part_Source_Code";
            internal const string OtherOEMPart = "Other_OEM_Part";
            internal const string AgentTrade = "Agent_Trade";
            internal const string SerialNums = "Serial_Numbers";
        } // end parts table

        /// <summary>
        /// Column name for the Serial Numbers Table
        /// </summary>
        internal class SerialNumberColumns
        {
            /// <summary>
            /// Item_ID and Serial_Numbers have the same text as PartsTableColumns.ItemID and
            /// SerialNums, so these two names fit both tables.
            /// </summary>
            internal const string ItemID = "Item_ID";
            internal const string SerialNumber = "Serial_Numbers";
        }


        /// <summary>
        /// Column Names for the Labor Time Table
        /// </summary>
        internal class LaborTimeColumns
        {
            /// <summary>
            /// This name has no underscore, unlike the "RO_Num" in the job, parts, sublet and job
            /// card classes. ROOpenDate likewise replaces "Open_Date", while LineNumber keeps the
            /// shared "Line_Number".
            /// </summary>
            internal const string RONum = "RONum";
            internal const string ROOpenDate = "ROOpenDate";
            internal const string BAC = "BAC";
            internal const string LineNumber = "Line_Number";
            internal const string TimeType = "Time_Type";
            internal const string TimeCode = "Time_Code";
            internal const string Time = "Time";
            internal const string TimeComment = "TimeComment";
            /// <summary>
            /// This column name has the same text as the element name XmlTags.XML_NARRATIVETYPE.
            /// </summary>
            internal const string NarrativeType = "NarrativeType";
        } // end labor time table


        /// <summary>
        /// Column Names for the Net Item Table
        /// </summary>
        internal class NetItemColumns
        {
            /// <summary>
            /// No RO_Num or Open_Date name is defined for net items. Line_Number is the only name
            /// this class shares with the job and parts columns.
            /// </summary>
            internal const string LineNumber = "Line_Number";
            internal const string ServiceCode = "Service_Code";
            internal const string Description = "Description";
            internal const string TotalCost = "Total_Cost";
            internal const string InvoiceNum = "Invoice_Number";
            internal const string AdditionalInfo = "Additional_Info";
            internal const string TowingDistance = "Towing_Distance";
            internal const string RentalReason = "Rental_Reason";
            /// <summary>
            /// The XmlTags constants with similar names hold different text, for example
            /// XML_RENTALDAYS is "RentDaysQuantity" and XML_RENTALREASON is "RentNotes", so a
            /// column name here cannot double as an element name.
            /// </summary>
            internal const string RentalDays = "Rental_Days";
            internal const string RentalVin = "Rental_Vin";
        }// end net item


        /// <summary>
        /// Columns names for the job card form.
        /// </summary>
        internal class JobCardColumns
        {
            internal const string RONum = "RO_Num";
            internal const string OpenDate = "Open_Date";
            internal const string SB = "SB";
            internal const string Name = "Name";
            /// <summary>
            /// These are not interchangeable with JobCardTableColumns even where the fields look
            /// alike. Here names use underscores ("First_Name" against "FirstName"), and some are
            /// shortened, such as "Make" against "VehicleMake".
            /// </summary>
            internal const string FirstName = "First_Name";
            internal const string MiddleInit = "Middle_Init";
            internal const string LastName = "Last_Name";
            internal const string HomePhone = "Home_Phone";
            internal const string WorkPhone = "Work_Phone";
            internal const string Year = "Year";
            internal const string Make = "Make";
            internal const string DLStat = "DL_Status";
            internal const string VIN = "VIN";
            internal const string NonGM = "Non_GM";
            internal const string Odometer = "Odometer";
            internal const string Advisor = "Advisor";
            internal const string CloseDate = "Close_Date";
            internal const string Model = "Model";
            /// <summary>
            /// These two names have no underscore, unlike the rest of this class.
            /// </summary>
            internal const string TotalClaim = "TotalClaim";
            internal const string DLStatDesc = "DLStatDesc";
        }//end job card columns

        /// <summary>
        /// Columns names for the Sublet columns.
        /// </summary>
        internal class SubletColumns
        {
            internal const string RONum = "RO_Num";
            internal const string OpenDate = "Open_Date";
            internal const string SubNum = "Sub_Num";
            internal const string Vendor = "Vendor";
            internal const string PO = "PO";
            internal const string LaborOp = "Labor_Op";
            /// <summary>
            /// Sublet lines use "Line_Num", not the "Line_Number" used by the job, parts, labor
            /// time and net item classes.
            /// </summary>
            internal const string LineNum = "Line_Num";
            internal const string Cost = "Cost";
            internal const string Sale = "Sale";
        }//end sublet columns

        /// <summary>
        /// Table names for the standard codes tables.
        /// </summary>
        internal class StandardCodeTables
        {
            //Standard Code Tables
            internal const string ThreeCsRelationshipCodes = "ThreeCsRelationshipTable";
            /// <summary>
            /// These values are table names, not column names. Several differ from their constant
            /// names: LaborTypes names "LaborTimeFields", TransactionTypeCodes names
            /// "TransactionCodes" and BusinessUnit names "BusinessUnits".
            /// </summary>
            internal const string AdjustmentReasonCodes = "AdjustmentReasonCodes";
            internal const string AuthorizationCodes = "AuthorizationCodes";
            internal const string BusinessUnit = "BusinessUnits";
            internal const string CauseCodes = "CauseCodes";
            internal const string ClaimMandatoryAttachment = "ClaimAttachRules";
            internal const string ComplaintCodeCategories = "ComplaintCodeCatagory";
            internal const string ComplaintCodes = "ComplaintCodes";
            internal const string DataElements = "DataElements";
            internal const string FreightPostageCodes = "FreightPostageCodes";
            internal const string LaborOpDepend = "LaborOpDependency";
            internal const string LaborOpTypeCodes = "LaborTypeCodes";
            internal const string LaborRateType = "LaborRateType";
            internal const string NetItemTypeCodes = "NetItemFields";  //previously NetItem in Engineering, changed to NetItemAdditionalFields in Eng60
            internal const string NetItemFields = "NetItemAdditionalFields"; //previously NetItem in Engineering, changed to NetItemAdditionalFields in Eng60 
            internal const string PRAMandatoryAttachment = "PRAAttachRules";
            internal const string RentalReasonCodes = "RentalReasons";
            internal const string SystemAlerts = "SystemAlerts";
            internal const string TransactionFlags = "TransactionFlags";
            internal const string LaborTypes = "LaborTimeFields";
            internal const string TransactionTypeCodes = "TransactionCodes";
            internal const string ValidFileTypes = "ValidFileTypes";

            //added for normalized labor
            internal const string WarrantyClassByLaborOp = "WarrantyClassByLaborOp";
        }

        /// <summary>
        /// Columns for the BacBusinessUnit table.
        /// </summary>
        internal class BacBusinessUnitColumns
        {
            internal const string BAC = "BAC";
            /// <summary>
            /// This is the column name "BusinessUnit". StandardCodeTables.BusinessUnit is the table
            /// name "BusinessUnits", so the two members are not interchangeable.
            /// </summary>
            internal const string BusinessUnit = "BusinessUnit";
        }

        //Country codes that GWM uses
        internal class GWMCountryCodes
        {
            /// <summary>
            /// Two-letter country codes in ISO 3166-1 alpha-2 form. The same two countries appear
            /// in the currency codes USD and CAD under XmlAttributes and in the culture names under
            /// GWMLanguages.
            /// </summary>
            internal const string US = "US";
            internal const string CA = "CA";
        }

        //These are some custom STAR element constants
        internal class Star
        {
            /// <summary>
            /// These names carry the "s" prefix, the one WriteStarEnvelope binds to
            /// XmlSchema.StarStandardOrg on the root element. A match on the full prefixed name
            /// works only where the document uses that same prefix.
            /// </summary>
            internal const string Description = "s:Description";
            internal const string DocumentDateTime = "s:DocumentDateTime";
        }

        //These are custom element constants
        internal class Fault
        {
            internal const string FaultNode = "Fault";
            internal const string FaultNumber = "FaultNumber";
            /// <summary>
            /// Case matters here: FaultString is all lower case, while FaultNode, FaultNumber and
            /// GmProxyFault start with capitals.
            /// </summary>
            internal const string FaultString = "faultstring";
            internal const string GmProxyFault = "GmProxyFault";
            /// <summary>
            /// Message and Message2 share the local name detailmessage but carry different
            /// prefixes. A match on the full prefixed name finds only the one form each constant
            /// spells out.
            /// </summary>
            internal const string Message = "l7:detailmessage";
            internal const string Message2 = "det:detailmessage";
            internal const string MoreInformation = "MoreInformation";
        }

        //These are the sections of passwords
        internal class Password_Sections
        {
            /// <summary>
            /// Each value is the same as its constant name.
            /// </summary>
            internal const string DeletePassword = "DeletePassword";
            internal const string SetupPassword = "SetupPassword";
            internal const string SystemSettings = "SystemSettings";
        }

        //These are the languages that GWM uses
        internal class GWMLanguages
        {
            /// <summary>
            /// Culture names in the form CultureInfo accepts. Their region parts are the US and CA
            /// of GWMCountryCodes.
            /// </summary>
            internal const string US_ENGLISH = "en-US";
            internal const string CA_FRENCH = "fr-CA";
        }

        //These are the Attachment Error messages
        internal class Attachment_Errors
        {
            /// <summary>
            /// Plain text with no placeholders, unlike DialogText.DupPreAuth, so it is shown as is
            /// without String.Format.
            /// </summary>
            internal const string FILE_SIZE = "The file exceeds the 5MB limit";
        }

        //These are the Attachment Labels for the Error Window
        internal class Attachment_Labels
        {
            /// <summary>
            /// Both labels end with a colon, so a value placed after them needs no extra
            /// punctuation.
            /// </summary>
            internal const string ClaimNumber = "OEM Claim Number:";
            internal const string PreAuth = "Pre-Authorization Number:";
        }

        //These are constants for all dialog messages and titles.
        //This is done to make global change easier.
        internal class DialogMessages
        {
            //These are the Message Box Titles
            internal class MessageTitles
            {
                internal const string UserPasswordError = "Username/Password Error";
                internal const string NotAuthTitle = "User Not Authorized";
                internal const string SavedSuccessfully = "Saved Successfully";
            }

            //These are the Message Box Text
            internal class DialogText
            {
                internal const string AuthorizationError = "The user is not authorized to use the resource.  Please have your dealer world admin check your user settings and validate that you have been added to Global Warranty Management.";
                internal const string DeleteBac = "Are you sure you want to delete this BAC?";
                internal const string DeleteJob = "Are you sure you want to delete this job?";
                /// <summary>
                /// This is a format string with two slots, so it has to go through String.Format
                /// with at least two arguments in order: {0} fills the job card number slot and {1}
                /// the slot after "for". Fewer arguments throw FormatException. The two literals
                /// joined by + still form one compile-time constant.
                /// </summary>
                internal const string DupPreAuth = "Job Card {0} already exists for {1}.  Click Open Saved to retrieve the existing saved Pre-Authorization or Overwrite to replace the " +
                                                    "existing data with new data.";
                internal const string ExitWithoutSave = "Are you sure you want to exit without saving your changes?";
                internal const string NoClaimsSelected = "No claims selected.  Please select a claim and try again.";
                internal const string OnlyOneClaim = "Only one claim can be submitted at a time using 'Interactive'.";
                internal const string PreAuthSaved = "The Pre Auth data was saved successfully to be sent at a later date.";
                /// <summary>
                /// The count 200 is written into the literal rather than passed as a format
                /// argument.
                /// </summary>
                internal const string TwoHundredRepairMax = "You can send no more than 200 repairs per batch submission.  Please uncheck some claims and try again.";
                internal const string UserError = "The username or password was entered incorrectly.  Click OK to try again.";
            }

            //These are the captions used for MessageBox buttons.
            internal class ButtonCaptions
            {
                internal const string Delete = "DELETE";
                internal const string Exit = "EXIT";
                internal const string Print = "Print";
                internal const string Submit = "SUBMIT";
            }//end button captions

            //These are the distict captions used for MessageBox windows
            internal class Captions
            {
                internal const string PrintError = "Print Error";
            }//end captions

        } // end dialog messages

        //These are the custom labels for columns in the Grid.
        //It is so that global changes can be made more easily.
        internal class ColumnTitles
        {
            /// <summary>
            /// Grid heading text, separate from the column name classes above. For example, NumJobs
            /// displays "#JOBS".
            /// </summary>
            internal const string BAC = "BAC";
            internal const string Date = "DATE";
            internal const string Model = "MODEL";
            internal const string NumJobs = "#JOBS";
            internal const string RO = "RO";
            internal const string Total = "Total";
            internal const string VIN = "VIN";
            internal const string Year = "YEAR";
        }

        /// <summary>
        /// Mixes three kinds of text: namespace prefixes, attribute names, and attribute values
        /// such as "M", "USD" or "ea". Check which kind a member is before changing it. A prefix
        /// change has to agree with the declarations WriteStarEnvelope writes.
        /// </summary>
        internal class XmlAttributes
        {
            //RO Source
            internal const string DESTINATION_NAME_CODE = "GM";
            internal const string DESTINATION_SOFTWARE_CODE = "GWM";

            //Units of Measure
            internal const string MILES = "M";
            /// <summary>
            /// M and K are one-letter unit values, not names. UOMAttribute below is the attribute
            /// name "uom".
            /// </summary>
            internal const string KILOMETERS = "K";

            //STAR prefix
            internal const string Star = "s";
            /// <summary>
            /// WriteStarEnvelope passes XMLNS as the prefix and GWM or XSI as the local name, which
            /// writes the declarations xmlns:gwm and xmlns:xsi. It then writes schemaLocation under
            /// the XSI prefix, and the root element under the Star prefix "s". These values have to
            /// stay consistent with one another.
            /// </summary>
            internal const string XSI = "xsi";
            internal const string GWM = "gwm";
            internal const string XMLNS = "xmlns";

            //Errors
            internal const string Batch = "batch";
            /// <summary>
            /// These names are lower camel case, unlike the element names in XmlTags. XML names are
            /// case-sensitive, so a capitalized form would not match.
            /// </summary>
            internal const string ErrorProcessMessage = "errorProcessMessage";
            internal const string DealerOrderNumber = "dealerOrderNumber";
            internal const string ErrorDate = "errorDate";

            //Data Areas
            internal const string HeaderType = "gwm:RepairOrderHeaderExtended";
            /// <summary>
            /// These values are qualified type names with the gwm prefix, so they resolve only
            /// inside an element where xmlns:gwm is declared, as WriteStarEnvelope does on the
            /// root. Combined with the XSI prefix, TypeAttribute forms xsi:type, the
            /// schema-instance attribute that carries qualified type names like these.
            /// </summary>
            internal const string DataAreaType = "gwm:DataAreaExtended";
            internal const string JobType = "gwm:JobExtended";
            internal const string CodesAndCommentsType = "gwm:CodesAndCommentsExtended";
            internal const string ServicePartsType = "gwm:ServicePartsExtended";
            internal const string WarrantyClaimType = "gwm:WarrantyClaimExtended";
            internal const string VehicleType = "gwm:VehicleExtended";
            internal const string SchemaLocation = "schemaLocation";
            internal const string ServiceAdvisorExtendType = "gwm:ServiceAdvisorExtended";
            internal const string TypeAttribute = "type";
            internal const string DescAttribute = "desc";

            //Units of Measure
            internal const string UOMAttribute = "uom";

            //Currency
            internal const string CurrencyAttribute = "currency";
            /// <summary>
            /// ISO 4217 currency codes. CurrencyAttribute is the attribute name and these are
            /// values. Each ("ea") sits with them but is not a currency code.
            /// </summary>
            internal const string USDollar = "USD";
            internal const string CADollar = "CAD";
            internal const string Each = "ea";

            //Attachments
            internal const string Confirm = "confirm";
            /// <summary>
            /// The casing is mixed: "confirm" and "show" start in lower case, while "OnChange",
            /// "Always" and "Other" start in upper case. XML compares these case-sensitively, so
            /// keep each as written.
            /// </summary>
            internal const string Show = "show";
            internal const string OnChange = "OnChange";
            internal const string Always = "Always";
            internal const string Other = "Other";
            internal const string ExpressLang = "expressionLanguage";
            internal const string XPath = "XPath";

            //ProcessMethod
            internal const string Release = "release";
            /// <summary>
            /// These are unprefixed attribute names that only the longer, R8 overload of
            /// WriteStarEnvelope writes, in the order revision, release, environment, lang. The
            /// shorter overload writes none of them.
            /// </summary>
            internal const string Revision = "revision";
            internal const string Lang = "lang";
            internal const string Environment = "environment";

        }//end XmlAttributes

        internal class XmlSchema
        {
            // Need to indicate that XSI namespace will be used in the document
            internal const string W3OrgSchemaInstance = @"http://www.w3.org/2001/XMLSchema-instance";
            /// <summary>
            /// WriteStarEnvelope binds this URI to the root element's s prefix. GWMSchema is
            /// declared as gwm and W3OrgSchemaInstance as xsi on the same element.
            /// </summary>
            internal const string StarStandardOrg = @"http://www.starstandards.org/STAR";
            internal const string GWMSchema = @"http://www.gm.com/2006/GWM";
            /// <summary>
            /// An XSD_ value fits the xsd argument of WriteStarEnvelope, which writes it verbatim
            /// as xsi:schemaLocation. That attribute holds whitespace-separated pairs of namespace
            /// URI and schema location, so the space inside each value splits it into those two
            /// parts. Removing the space would leave one token with no pair.
            /// </summary>
            internal const string XSD_ProcessRepairOrder = @"http://www.gm.com/2006/GWM v1.01\GWM_TI_ProcessRepairOrder.xsd";
            internal const string XSD_ProcessRepairOrderR8 = @"http://www.gm.com/2006/GWM v1.01/GWM_TI_ProcessRepairOrder.xsd";
            internal const string XSD_ProcessPreAuth = @"http://www.gm.com/2006/GWM v1.01\GWM_TI_ProcessRepairOrder.xsd";
            internal const string XSD_GetStandardCodes = @"http://www.starstandards.org/STAR v1.01/GetStandardCodes.xsd";
            internal const string XSD_GetSummary = @"http://www.starstandards.org/STAR v1.01/GetServiceProcessingAdvisory.xsd";
            internal const string XSD_ProcessAttachmentR8 =  @"http://www.starstandards.org/webservices/2005/10/transport/operations/ProcessMessage/v1_01/ ProcessAttachment";
        }

        /// <summary>
        /// These are unprefixed local element names, so their namespace comes from where they are
        /// written. Most values drop XML_ and spell out the abbreviation, but some differ from
        /// their constant name, such as XML_RENTALREASON ("RentNotes") and XML_COMPLETEDATE
        /// ("JobCompletionDate").
        /// </summary>
        internal class XmlTags
        {
            internal const string XML_ADDCREDIND = "AdditionalCreditInd";
            internal const string XML_ADDONREPAIR = "AddOnRepairInd";
            internal const string XML_ADJUSTREASONCODE = "AdjustmentReasonCode";
            internal const string XML_APPLICATIONAREA = "ApplicationArea";
            internal const string XML_ATTACHMENT = "Attachment";
            internal const string XML_AUTHNUMBERCODE = "AuthorizationNumberCode";
            internal const string XML_AUTHREASON = "AuthorizationReason";
            internal const string XML_AUTHREQUESTIND = "AuthorizationRequestInd";
            internal const string XML_AUTHREQUESTREASON = "AuthorizationRequestReason";
            internal const string XML_BUSINESSCENTER = "BusinessCenter";
            internal const string XML_CAUSECODE = "CauseCode";
            internal const string XML_CAUSEDESC = "CauseDescription";
            internal const string XML_CLAIMTYPE = "ClaimType";
            internal const string XML_CLAIMCATEGORY = "ClaimCategory";
            internal const string XML_CODESANDCOMM = "CodesAndComments";
            internal const string XML_COMPLAINTCODE = "ComplaintCode";
            internal const string XML_COMPLAINTDESC = "ComplaintDescription";
            internal const string XML_COMPLETEDATE = "JobCompletionDate";
            internal const string XML_COMPONENT = "Component";
            internal const string XML_COMPONENTTYPE = "ComponentType";
            internal const string XML_CONTACT = "Contact";
            internal const string XML_CORRECTIONDESC = "CorrectionDescription";
            internal const string XML_CREATIONDATETIME = "CreationDateTime";
            internal const string XML_CREATORNAMECODE = "CreatorNameCode";
            internal const string XML_CUSTMAXAMT = "CustomerMaximumAmount";
            internal const string XML_DAMAGE = "Damage";
            internal const string XML_DAMAGECODE = "DamageCode";
            internal const string XML_DATAAREA = "DataArea";
            internal const string XML_DEALER = "Dealer";
            internal const string XML_DEALERCOUNTRY = "DealerCountry";
            internal const string XML_DEALERNAME = "DealerName";
            internal const string XML_DEALERNUMBER = "DealerNumber";
            internal const string XML_DEBITREASONCODE = "DebitReasonCode";
            internal const string XML_DEDUCTIBLEAMT = "DeductibleAmount";
            internal const string XML_DEDUCTIBLEWAIVERIND = "DeductibleWaiverInd";
            internal const string XML_DESTINATION = "Destination";
            internal const string XML_DESTINATIONNAMECODE = "DestinationNameCode";
            internal const string XML_DESTINATIONURI = "DestinationURI";
            internal const string XML_DESTINATIONSOFTWARECODE = "DestinationSoftwareCode";
            internal const string XML_DIAGNOSTICS = "Diagnostics";
            internal const string XML_DISTANCE = "Distance";
            internal const string XML_DOCUMENTID = "DocumentId";
            internal const string XML_EFFECTIVEDATE = "EffectiveDate";
            internal const string XML_FILE = "File";
            internal const string XML_FILENAME = "Filename";
            internal const string XML_FULLDEBITIND = "FullDebitInd";
            internal const string XML_GETPREREPAIRAUTHSTATUS = "GetPreRepairAuthorizationStatus";
            internal const string XML_GETSTANDARDCODES = "GetStandardCodes";
            /// <summary>
            /// The element is "GetServiceProcessingAdvisory", even though this constant and
            /// XmlFileNames.GetSummary both say GetSummary.
            /// </summary>
            internal const string XML_GETSUMMARY = "GetServiceProcessingAdvisory";
            internal const string XML_HEADER = "Header";
            internal const string XML_ITEMID = "ItemId";
            internal const string XML_ITEMIDDESC = "ItemIdDescription";
            internal const string XML_ITEMQTY = "ItemQuantity";
            internal const string XML_JOB = "Job";
            internal const string XML_JOBCOUNT = "JobCount";
            internal const string XML_JOBNUMBER = "JobNumber";
            internal const string XML_JOBTYPE = "JobType";
            internal const string XML_LABORACTIONCODE = "LaborActionCode";
            internal const string XML_LABORACTUALHOURS = "LaborActualHours";
            internal const string XML_LABORALLOWANCEHOURS = "LaborAllowanceHours";
            internal const string XML_LABORNARRATIVE = "LaborNarrative";
            internal const string XML_LABOROPID = "LaborOperationId";
            internal const string XML_LABOROPCOMMENT = "LaborOperationComment";
            internal const string XML_LABOROPTYPE = "LaborOperationIdType";
            internal const string XML_LANGUAGECODE = "LanguageCode";
            internal const string XML_MISCNOTES = "MiscellaneousNotes";
            internal const string XML_MILEAGEIN = "MileageIn";
            internal const string XML_NARRATIVETYPE = "NarrativeType";
            internal const string XML_OEMCLAIMNUM = "OEMClaimNumber";
            internal const string XML_OEMCLAIMVERSION = "OEMClaimVersionNumber";
            internal const string XML_OPID = "OperationId";
            internal const string XML_OPNAME = "OperationName";
            internal const string XML_OTHEROEMPART = "OtherOEMPart";
            internal const string XML_OTHEROEMVEHICLE = "OtherOEMVehicle";
            internal const string XML_PARTIALDEBITIND = "PartialDebitInd";
            internal const string XML_PARTNUMBERS = "PartNumbers";
            internal const string XML_PARTSOURCE = "PartSourceCode";
            internal const string XML_PARTYID = "PartyId";
            internal const string XML_PAYMENTCYCLEENDDATE = "PaymentCycleEndDate";
            internal const string XML_PROCESSATTACHMENT = "ProcessAttachment";
            internal const string XML_PROCESSPREAUTH = "ProcessPreRepairAuthorization";
            internal const string XML_PROCESSREPAIRORDER = "ProcessRepairOrder";
            internal const string XML_PRICE = "Price";
            internal const string XML_PRICETYPE = "PriceType";
            internal const string XML_RECEIPTNUM = "ReceiptNumber";
            internal const string XML_RENTALDAYS = "RentDaysQuantity";
            internal const string XML_RENTALREASON = "RentNotes";
            internal const string XML_RENTLOANER = "RentLoaner";
            internal const string XML_RENTLOANERINVOICE = "RentLoanerInvoiceNumber";
            internal const string XML_REPAIROPENDATE = "RepairOrderOpenedDate";
            internal const string XML_REPAIRORDERCOUNT = "RepairOrderCount";
            internal const string XML_REPLACESERIALNUM = "ReplacementSerialNumber";
            internal const string XML_REPLACESERIALNUMS = "ReplacementSerialNumbers";
            internal const string XML_RETURNCRITERIA = "ReturnCriteria";
            internal const string XML_SECONDARYDEALERNUM = "SecondaryDealerNumber";
            internal const string XML_SECONDARYREFNUM = "SecondaryReferenceNumber";
            internal const string XML_SELECTEXPRESSION = "SelectExpression";
            internal const string XML_SENDER = "Sender";
            internal const string XML_SENDERNAMECODE = "SenderNameCode";
            internal const string XML_SERVICEADVISOR = "ServiceAdvisor";
            internal const string XML_SERVICEADVISORNAME = "ServiceAdvisorName";
            internal const string XML_SERVICECODE = "ServiceCode";
            internal const string XML_SERVICECOMPONENT = "ServiceComponents";
            internal const string XML_SERVICELABOR = "ServiceLabor";
            internal const string XML_SERVICEMGMTAUTH = "ServiceMgmtAuthorization";
            internal const string XML_SERVICEPARTS = "ServiceParts";
            internal const string XML_SERVICEPROCESSINGADVISOR = "ServiceProcessingAdvisory";
            internal const string XML_SPAREPARTDATE = "SparePartDate";
            internal const string XML_SPAREPARTINVOICE = "SparePartInvoiceNumber";
            internal const string XML_SPAREPARTMILEAGE = "SparePartMileage";
            internal const string XML_SPLITS = "Splits";
            internal const string XML_SPLITSTYPE = "SplitsType";
            internal const string XML_STANDARDCODES = "StandardCodes";
            internal const string XML_SUBLET = "Sublet";
            internal const string XML_SUBLETCODE = "SubletCode";
            internal const string XML_SUBLETINVOICENUM = "SubletInvoiceNumber";
            internal const string XML_SUBLETWORKDESC = "SubletWorkDescription";
            internal const string XML_TASK = "Task";
            internal const string XML_TAX = "Tax";
            internal const string XML_TAXAMT = "TaxAmount";
            internal const string XML_TAXTYPE = "TaxType";
            internal const string XML_TECHNICIAN = "Technician";
            internal const string XML_TELEPHONE = "Telephone";
            internal const string XML_TOTALAMT = "TotalAmount";
            internal const string XML_TOWING = "Towing";
            internal const string XML_TRANSPORT = "Transportation";
            internal const string XML_TRANSPORTCARRIER = "TransportationCarrier";
            internal const string XML_UNITCOST = "UnitCost";
            internal const string XML_VEHICLE = "Vehicle";
            internal const string XML_VEHICLEARRIVALDATE = "VehicleArrivalDate";
            internal const string XML_VIN = "VIN";
            internal const string XML_WARRANTYCLAIM = "WarrantyClaim";
            internal const string XML_WARRANTYCLAIMDEDUCTIBLE = "WarrantyClaimDeductible";
            internal const string XML_WHOLESALEPREAUTH = "WholesalePreauthorization";

        } // end XmlTags

    } //end app constants class


    /// <summary>
    /// These are relative paths. File APIs resolve them against the process's current directory,
    /// not the executable's folder, so a changed working directory moves every file here.
    /// </summary>
    class XmlFileNames
    {
        /// <summary>
        /// The trailing backslash lets each path below be formed by plain concatenation; for
        /// example, XMLDIR + "GetSummary.xml" gives XML\GetSummary.xml. Being private, it is
        /// reached from outside only through those joined constants and VerifyXmlDirectory.
        /// </summary>
        private const string XMLDIR = @"XML\";

        //XML File locations.  Outgoing
        internal const string ProcessRepairOrder = XMLDIR + "ProcessRepairOrder.xml";
        internal const string AcknowledgeRepairOrder = XMLDIR + "AcknowledgeRepairOrder.xml";


        internal const string GetStandardCodes = XMLDIR + "GetStandardCodes.xml";
        internal const string ReceivedStandardCodes = XMLDIR + "ReceivedStandardCodes.xml";
        internal const string GetSummary = XMLDIR + "GetSummary.xml";
        internal const string ReceivedSummary = XMLDIR + "ReceivedSummary.xml";
        internal const string ProcessPreAuth = XMLDIR + "ProcessPreAuth.xml";
        internal const string AcknowledgePreAuth = XMLDIR + "AcknowledgePreAuth.xml";
        internal const string ProcessPreAuthStatus = XMLDIR + "ProcessPreAuthStatus.xml";
        internal const string AcknowledgePreAuthStatus = XMLDIR + "AcknowledgePreAuthStatus.xml";
        internal const string ProcessAttachment = XMLDIR + "ProcessAttachment.xml";
        internal const string AcknowledgeAttachment = XMLDIR + "AcknowledgeAttachment.xml";
        internal const string SentAttachment = XMLDIR + "SentAttachment.xml";

        /// <summary>
        /// Has to run before a file is created at any path above, since creating a file in a
        /// missing directory throws DirectoryNotFoundException. Repeated calls are harmless: once
        /// the folder exists, the check skips creation.
        /// </summary>
        internal static void VerifyXmlDirectory()
        {
            // Checks the relative XML folder under the current directory. Exists returns false,
            // without throwing, when the path is a file or cannot be accessed.
            if (!System.IO.Directory.Exists(XMLDIR))
            {
                // Creates the folder, along with any missing parents. It throws IOException if a
                // file with the same name already stands there, or UnauthorizedAccessException
                // without write rights.
                System.IO.Directory.CreateDirectory(XMLDIR);
            }
        }
    }//end XmlFileNames
}
