/*
 * Configures the claim entry form for one transaction. It reads from the DataElements table which
 * data elements a transaction code and flag allow, then hides, requires or makes optional the
 * matching labels, text boxes, combos, check boxes and date pickers, one row at a time. Most rows
 * set a control's Tag to "R", "O" or empty and add or strip a trailing asterisk on its caption.
 * Net item, self-authorization and transaction-category rows set form fields or call
 * AvailableNetItems and TransactionFlags instead. After the rows are read, those Tags and fields
 * decide which cause, complaint and correction groups show, which comment types the comments combo
 * offers, and whether the CCC, parts and net items tabs are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using System.Data.SqlClient;

namespace TALRARA.Claim
{
    /// <summary>
    /// Service Work Order Entry screen
    /// </summary>
    public partial class FrmJob : Form
    {
        #region Private Methods
        /// <summary>
        /// Shows, hides and marks the data elements available for the transaction
        /// </summary>
        /// <param name="transCode">The transaction code</param>
        private void AvailableDataElements(string transCode)
        {
            // The transaction flag is the Tag of a checked flag box. The five checks run in order
            // and each one overwrites the previous result, so when several boxes are checked the
            // highest-numbered one wins. For example, with Flag2 and Flag4 checked, Flag4's Tag is
            // used. With no box checked the flag stays empty, and that empty value is what the
            // query receives as its flag parameter.
            string transFlag = string.Empty;
            if (chkG_Flag1.Checked)
            {
                // Tag.ToString() needs a non-null Tag on every checked flag box. This code runs
                // before either try block, so an exception here leaves the method without passing
                // through its catch handlers.
                transFlag = chkG_Flag1.Tag.ToString();
            }
            if (chkG_Flag2.Checked)
            {
                transFlag = chkG_Flag2.Tag.ToString();
            }
            if (chkG_Flag3.Checked)
            {
                transFlag = chkG_Flag3.Tag.ToString();
            }
            if (chkG_Flag4.Checked)
            {
                transFlag = chkG_Flag4.Tag.ToString();
            }
            if (chkG_Flag5.Checked)
            {
                transFlag = chkG_Flag5.Tag.ToString();
            }
            // The comment type list is rebuilt on every call. It is emptied here, before the query
            // runs, and is refilled only by the General Comments row and by the authorization
            // checks after the loop. If opening the connection or running the query fails, the
            // combo stays empty.
            cmbG_CommentsType.Items.Clear();
            // Define Connection
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
            // The outer try covers opening the connection and executing the query. Its finally
            // closes the connection whether reading succeeded, failed or never started.
            try
            {
                // Open Connection
                connection.Open();
                // Define Query
                SqlCommand sqlCommand = new SqlCommand(@"SELECT DataElement, FieldActiveStatus FROM DataElements WHERE TransCode = @TRANSCODE 
                                                     AND TransFlag = @TRANSFLAG", connection);
                // Parameters
                sqlCommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                // The transaction code and flag go in as typed parameters, so their values never
                // become part of the SQL text. Each is declared as varchar of size 5 to match the
                // query's comparison columns.
                sqlCommand.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSFLAG", SqlDbType.VarChar, 5, transFlag));

                // Create Reader
                SqlDataReader reader = sqlCommand.ExecuteReader();
                // The inner try covers reading rows and every form update after the loop. An
                // exception here skips the remaining rows and all the group, tab and comment logic
                // below. Controls already processed keep their new state. The finally still closes
                // the reader.
                try
                {
                    // Make sure we have rows
                    if (reader.HasRows)
                    {
                        // Loop through all data and populate Combo box
                        while (reader.Read())
                        {
                            // Available Data Element
                            string availDataElement = reader[0].ToString().Trim();
                            // Available Data Element Status
                            string availDataElementStatus = reader[1].ToString().Trim();

                            // Available Data Element
                            switch (availDataElement)
                            {
                                // The element name picks a block of controls and the status picks
                                // one of three treatments. NA hides the controls, clears their
                                // value and empties the Tag. R shows them, appends one asterisk to
                                // the caption and tags "R". O shows them, strips asterisks from
                                // the caption and tags "O". Names are compared exactly after Trim,
                                // so " Add Credit " matches but "add credit" does not. Any other
                                // status, or a name with no case, leaves the form untouched. Here
                                // the asterisk goes on the check box's own text, because it has no
                                // separate label.
                                case "Add Credit":
                                    switch (availDataElementStatus)
                                    {
                                        // NA also unchecks the box, so a hidden add-on credit does
                                        // not stay selected. It also empties the Tag, which
                                        // removes this box from the correction group check after
                                        // the loop.
                                        case "NA":
                                            chkCCC_AddOn.Visible = false;
                                            chkCCC_AddOn.Tag = "";
                                            chkCCC_AddOn.Checked = false;
                                            break;
                                        case "R":
                                            chkCCC_AddOn.Visible = true;
                                            // The Contains guard lets R arrive repeatedly without
                                            // stacking marks. A caption "Caption" becomes
                                            // "Caption*" on the first R and stays "Caption*" on
                                            // the next call. A later O turns it back into
                                            // "Caption".
                                            if (!chkCCC_AddOn.Text.Contains("*"))
                                            {
                                                chkCCC_AddOn.Text = chkCCC_AddOn.Text + "*";
                                            }
                                            // An "R" or "O" Tag on this box is one of the three
                                            // values that keep the correction group visible and
                                            // the CCC tab enabled after the loop.
                                            chkCCC_AddOn.Tag = "R";
                                            break;
                                        case "O":
                                            chkCCC_AddOn.Visible = true;
                                            // Replace strips every asterisk in the text, not only
                                            // the one that R appended.
                                            chkCCC_AddOn.Text = chkCCC_AddOn.Text.Replace("*", "");
                                            chkCCC_AddOn.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Base labour time uses a separate label and text box. The label
                                // carries the required-field asterisk, and the text box carries
                                // the Tag.
                                case "Base Labour Hours":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            // Hiding alone would keep an earlier value in the box.
                                            // NA therefore also blanks the text, so no earlier
                                            // hours remain in the hidden field.
                                            lblL_BaseLaborTime.Visible = false;
                                            txtL_BaseLaborTime.Visible = false;
                                            txtL_BaseLaborTime.Text = string.Empty;
                                            txtL_BaseLaborTime.Tag = string.Empty;
                                            break;
                                        case "R":
                                            lblL_BaseLaborTime.Visible = true;
                                            // Same guard as for the check boxes: the label gains
                                            // one asterisk at most, however many calls pass
                                            // through R.
                                            if (!lblL_BaseLaborTime.Text.Contains("*"))
                                            {
                                                lblL_BaseLaborTime.Text = lblL_BaseLaborTime.Text + "*";
                                            }
                                            txtL_BaseLaborTime.Visible = true;
                                            txtL_BaseLaborTime.Tag = "R";
                                            break;
                                        case "O":
                                            lblL_BaseLaborTime.Visible = true;
                                            // Switching to O removes the asterisk that an earlier
                                            // R call may have left, so the caption shows the field
                                            // as optional again.
                                            lblL_BaseLaborTime.Text = lblL_BaseLaborTime.Text.Replace("*", "");
                                            txtL_BaseLaborTime.Visible = true;
                                            txtL_BaseLaborTime.Tag = string.Empty;
                                            break;
                                    }
                                    break;
                                // Carrier code follows the label plus text box pattern. Its Tag is
                                // not read again within this method.
                                case "Carrier Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            // NA hides the label along with the text box, so no
                                            // caption is left standing over an empty space.
                                            lblG_Carrier.Visible = false;
                                            txtG_Carrier.Visible = false;
                                            txtG_Carrier.Text = string.Empty;
                                            txtG_Carrier.Tag = "";
                                            break;
                                        case "R":
                                            lblG_Carrier.Visible = true;
                                            // On R the label is made visible before its caption is
                                            // changed. The order does not matter for the result,
                                            // because both steps always run together.
                                            if (!lblG_Carrier.Text.Contains("*"))
                                            {
                                                lblG_Carrier.Text = lblG_Carrier.Text + "*";
                                            }
                                            txtG_Carrier.Visible = true;
                                            txtG_Carrier.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_Carrier.Visible = true;
                                            lblG_Carrier.Text = lblG_Carrier.Text.Replace("*", "");
                                            txtG_Carrier.Visible = true;
                                            txtG_Carrier.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The description box is captioned by lblP_Description. That is
                                // the only label this block touches.
                                case "Causal Part Description":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblP_Description.Visible = false;
                                            // The typed description is blanked along with hiding
                                            // the box, so a later switch back to R or O starts the
                                            // field empty.
                                            txtP_CausalPartDesc.Visible = false;
                                            txtP_CausalPartDesc.Text = string.Empty;
                                            txtP_CausalPartDesc.Tag = "";
                                            break;
                                        case "R":
                                            lblP_Description.Visible = true;
                                            if (!lblP_Description.Text.Contains("*"))
                                            {
                                                lblP_Description.Text = lblP_Description.Text + "*";
                                            }
                                            txtP_CausalPartDesc.Visible = true;
                                            txtP_CausalPartDesc.Tag = "R";
                                            break;
                                        case "O":
                                            lblP_Description.Visible = true;
                                            lblP_Description.Text = lblP_Description.Text.Replace("*", "");
                                            txtP_CausalPartDesc.Visible = true;
                                            txtP_CausalPartDesc.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Besides its label and text box, this element also governs the
                                // chkP_CausalPart check box.
                                case "Causal Part Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblP_CausalPart.Visible = false;
                                            // NA hides and unchecks the companion check box. R and
                                            // O only make it visible again; they do not change its
                                            // checked state or give it a Tag.
                                            chkP_CausalPart.Visible = false;
                                            chkP_CausalPart.Checked = false;
                                            txtP_CausalPart.Visible = false;
                                            txtP_CausalPart.Text = string.Empty;
                                            txtP_CausalPart.Tag = "";
                                            break;
                                        case "R":
                                            lblP_CausalPart.Visible = true;
                                            if (!lblP_CausalPart.Text.Contains("*"))
                                            {
                                                lblP_CausalPart.Text = lblP_CausalPart.Text + "*";
                                            }
                                            // R shows the text box and check box together with the
                                            // marked label. The Tag goes only on the text box.
                                            txtP_CausalPart.Visible = true;
                                            chkP_CausalPart.Visible = true;
                                            txtP_CausalPart.Tag = "R";
                                            break;
                                        case "O":
                                            lblP_CausalPart.Visible = true;
                                            txtP_CausalPart.Visible = true;
                                            lblP_CausalPart.Text = lblP_CausalPart.Text.Replace("*", "");
                                            chkP_CausalPart.Visible = true;
                                            txtP_CausalPart.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Cause code is a combo box. NA clears it by setting SelectedIndex
                                // to -1, which leaves no item selected, instead of blanking its
                                // text.
                                case "Cause Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            cmbCCC_CauseCode.Visible = false;
                                            lblCCC_CauseCode.Visible = false;
                                            cmbCCC_CauseCode.SelectedIndex = -1;
                                            // This Tag and the cause description's Tag decide
                                            // after the loop whether gbCCC_Cause is shown. An
                                            // empty Tag here takes cause code out of that check.
                                            cmbCCC_CauseCode.Tag = "";
                                            break;
                                        case "R":
                                            cmbCCC_CauseCode.Visible = true;
                                            if (!lblCCC_CauseCode.Text.Contains("*"))
                                            {
                                                lblCCC_CauseCode.Text = lblCCC_CauseCode.Text + "*";
                                            }
                                            lblCCC_CauseCode.Visible = true;
                                            // An "R" Tag here is enough on its own to show the
                                            // cause group and enable the CCC tab.
                                            cmbCCC_CauseCode.Tag = "R";
                                            break;
                                        case "O":
                                            cmbCCC_CauseCode.Visible = true;
                                            lblCCC_CauseCode.Text = lblCCC_CauseCode.Text.Replace("*", "");
                                            lblCCC_CauseCode.Visible = true;
                                            cmbCCC_CauseCode.Tag = "O";
                                            break;
                                    }
                                    break;
                                // This is the second input of the cause group. If either its Tag
                                // or the cause code's Tag is non-empty, gbCCC_Cause stays visible.
                                case "Cause Description":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtCCC_CauseDescription.Visible = false;
                                            lblCCC_CauseDescription.Visible = false;
                                            // Blanking the text on NA means the hidden description
                                            // holds nothing from an earlier entry.
                                            txtCCC_CauseDescription.Text = string.Empty;
                                            txtCCC_CauseDescription.Tag = "";
                                            break;
                                        case "R":
                                            txtCCC_CauseDescription.Visible = true;
                                            if (!lblCCC_CauseDescription.Text.Contains("*"))
                                            {
                                                lblCCC_CauseDescription.Text = lblCCC_CauseDescription.Text + "*";
                                            }
                                            lblCCC_CauseDescription.Visible = true;
                                            txtCCC_CauseDescription.Tag = "R";
                                            break;
                                        case "O":
                                            txtCCC_CauseDescription.Visible = true;
                                            lblCCC_CauseDescription.Visible = true;
                                            lblCCC_CauseDescription.Text = lblCCC_CauseDescription.Text.Replace("*", "");
                                            txtCCC_CauseDescription.Tag = "O";
                                            break;
                                    }
                                    break;
                                // One complaint code row controls two pairs of controls: the code
                                // combo and the category combo, each with its own label. Only
                                // cmbCCC_CustCompCode gets a Tag; the category combo's Tag is
                                // never set here.
                                case "Complaint Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            cmbCCC_CustCompCode.Visible = false;
                                            lblCCC_CustCompCode.Visible = false;
                                            // NA clears both combos to no selection as well as
                                            // hiding them, so the category cannot stay selected
                                            // while the code is hidden.
                                            cmbCCC_CustCompCode.SelectedIndex = -1;
                                            lblCCC_CustCompCategory.Visible = false;
                                            cmbCCC_CustCompCategory.Visible = false;
                                            cmbCCC_CustCompCategory.SelectedIndex = -1;
                                            cmbCCC_CustCompCode.Tag = "";
                                            break;
                                        case "R":
                                            cmbCCC_CustCompCode.Visible = true;
                                            lblCCC_CustCompCode.Visible = true;
                                            if (!lblCCC_CustCompCode.Text.Contains("*"))
                                            {
                                                lblCCC_CustCompCode.Text = lblCCC_CustCompCode.Text + "*";
                                            }
                                            lblCCC_CustCompCategory.Visible = true;
                                            // R marks both captions as required. Each caption has
                                            // its own Contains guard, so neither can gain a second
                                            // asterisk.
                                            if (!lblCCC_CustCompCategory.Text.Contains("*"))
                                            {
                                                lblCCC_CustCompCategory.Text = lblCCC_CustCompCategory.Text + "*";
                                            }
                                            cmbCCC_CustCompCategory.Visible = true;
                                            cmbCCC_CustCompCode.Tag = "R";
                                            break;
                                        case "O":
                                            cmbCCC_CustCompCode.Visible = true;
                                            lblCCC_CustCompCode.Visible = true;
                                            lblCCC_CustCompCode.Text = lblCCC_CustCompCode.Text.Replace("*", "");
                                            lblCCC_CustCompCategory.Visible = true;
                                            // O strips the asterisk from both captions, so the
                                            // code and category show as optional together.
                                            lblCCC_CustCompCategory.Text = lblCCC_CustCompCategory.Text.Replace("*", "");
                                            cmbCCC_CustCompCategory.Visible = true;
                                            cmbCCC_CustCompCode.Tag = "O";
                                            break;
                                    }
                                    break;
                                // This Tag and the complaint code's Tag decide whether
                                // gbCCC_Complaint shows. With only this one tagged "O", the
                                // complaint group is still displayed.
                                case "Complaint Description":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtCCC_CompDescription.Visible = false;
                                            lblCCC_CompDescription.Visible = false;
                                            txtCCC_CompDescription.Text = string.Empty;
                                            txtCCC_CompDescription.Tag = "";
                                            break;
                                        case "R":
                                            txtCCC_CompDescription.Visible = true;
                                            lblCCC_CompDescription.Visible = true;
                                            if (!lblCCC_CompDescription.Text.Contains("*"))
                                            {
                                                lblCCC_CompDescription.Text = lblCCC_CompDescription.Text + "*";
                                            }
                                            txtCCC_CompDescription.Tag = "R";
                                            break;
                                        case "O":
                                            txtCCC_CompDescription.Visible = true;
                                            lblCCC_CompDescription.Visible = true;
                                            lblCCC_CompDescription.Text = lblCCC_CompDescription.Text.Replace("*", "");
                                            txtCCC_CompDescription.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Correction description is one of three Tags, together with Add
                                // Credit and Technician Number, that can keep the correction group
                                // visible.
                                case "Correction Description":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtCCC_CorrectionDescription.Visible = false;
                                            lblCCC_CorrectionDescription.Visible = false;
                                            // NA blanks the correction text as it hides the box,
                                            // so no correction from an earlier setting stays in
                                            // the hidden field.
                                            txtCCC_CorrectionDescription.Text = string.Empty;
                                            txtCCC_CorrectionDescription.Tag = "";
                                            break;
                                        case "R":
                                            txtCCC_CorrectionDescription.Visible = true;
                                            lblCCC_CorrectionDescription.Visible = true;
                                            if (!lblCCC_CorrectionDescription.Text.Contains("*"))
                                            {
                                                lblCCC_CorrectionDescription.Text = lblCCC_CorrectionDescription.Text + "*";
                                            }
                                            txtCCC_CorrectionDescription.Tag = "R";
                                            break;
                                        case "O":
                                            txtCCC_CorrectionDescription.Visible = true;
                                            lblCCC_CorrectionDescription.Visible = true;
                                            lblCCC_CorrectionDescription.Text = lblCCC_CorrectionDescription.Text.Replace("*", "");
                                            txtCCC_CorrectionDescription.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Customer participation amount is a pricing field with the usual
                                // label and text box. Its Tag is not read again in this method.
                                case "Customer Participation Amount":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtPR_CustPart.Visible = false;
                                            lblPR_CustPart.Visible = false;
                                            // A hidden amount is blanked on NA, so the field holds
                                            // no figure left over from a transaction type that
                                            // allowed it.
                                            txtPR_CustPart.Text = string.Empty;
                                            txtPR_CustPart.Tag = "";
                                            break;
                                        case "R":
                                            txtPR_CustPart.Visible = true;
                                            lblPR_CustPart.Visible = true;
                                            if (!lblPR_CustPart.Text.Contains("*"))
                                            {
                                                lblPR_CustPart.Text = lblPR_CustPart.Text + "*";
                                            }
                                            txtPR_CustPart.Tag = "R";
                                            break;
                                        case "O":
                                            txtPR_CustPart.Visible = true;
                                            lblPR_CustPart.Visible = true;
                                            lblPR_CustPart.Text = lblPR_CustPart.Text.Replace("*", "");
                                            txtPR_CustPart.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Damage code uses a text box with its own label. NA hides both
                                // and blanks the code.
                                case "Damage Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_DamageCode.Visible = false;
                                            lblG_DamageCode.Visible = false;
                                            txtG_DamageCode.Text = string.Empty;
                                            txtG_DamageCode.Tag = "";
                                            break;
                                        case "R":
                                            txtG_DamageCode.Visible = true;
                                            lblG_DamageCode.Visible = true;
                                            if (!lblG_DamageCode.Text.Contains("*"))
                                            {
                                                lblG_DamageCode.Text = lblG_DamageCode.Text + "*";
                                            }
                                            txtG_DamageCode.Tag = "R";
                                            break;
                                        case "O":
                                            txtG_DamageCode.Visible = true;
                                            lblG_DamageCode.Visible = true;
                                            lblG_DamageCode.Text = lblG_DamageCode.Text.Replace("*", "");
                                            txtG_DamageCode.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The receipt date control follows the same pattern. NA clears it
                                // through its Text property instead of a value property.
                                case "Delivery Receipt Date":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            dtG_ReceiptDate.Visible = false;
                                            lblG_ReceiptDate.Visible = false;
                                            dtG_ReceiptDate.Text = string.Empty;
                                            dtG_ReceiptDate.Tag = "";
                                            break;
                                        case "R":
                                            dtG_ReceiptDate.Visible = true;
                                            lblG_ReceiptDate.Visible = true;
                                            if (!lblG_ReceiptDate.Text.Contains("*"))
                                            {
                                                lblG_ReceiptDate.Text = lblG_ReceiptDate.Text + "*";
                                            }
                                            dtG_ReceiptDate.Tag = "R";
                                            break;
                                        case "O":
                                            dtG_ReceiptDate.Visible = true;
                                            lblG_ReceiptDate.Visible = true;
                                            lblG_ReceiptDate.Text = lblG_ReceiptDate.Text.Replace("*", "");
                                            dtG_ReceiptDate.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The receipt number text box and its label change together for
                                // every status.
                                case "Delivery Receipt Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_ReceiptNum.Visible = false;
                                            lblG_ReceiptNum.Visible = false;
                                            txtG_ReceiptNum.Text = string.Empty;
                                            txtG_ReceiptNum.Tag = "";
                                            break;
                                        case "R":
                                            txtG_ReceiptNum.Visible = true;
                                            lblG_ReceiptNum.Visible = true;
                                            if (!lblG_ReceiptNum.Text.Contains("*"))
                                            {
                                                lblG_ReceiptNum.Text = lblG_ReceiptNum.Text + "*";
                                            }
                                            txtG_ReceiptNum.Tag = "R";
                                            break;
                                        case "O":
                                            txtG_ReceiptNum.Visible = true;
                                            lblG_ReceiptNum.Visible = true;
                                            lblG_ReceiptNum.Text = lblG_ReceiptNum.Text.Replace("*", "");
                                            txtG_ReceiptNum.Tag = "O";
                                            break;
                                    }
                                    break;
                                // This element does not hide a control. It adds or removes the
                                // "General Comments" entry in the comment type combo. Because the
                                // combo was emptied before the query and the authorization entries
                                // are added only after the loop, this entry comes first in the
                                // list whenever it is present.
                                case "General Comments":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            // NA changes neither the combo's Tag nor the comments
                                            // caption; only the list entry goes. Remove does
                                            // nothing when the entry is not in the list.
                                            cmbG_CommentsType.Items.Remove("General Comments");
                                            break;
                                        case "R":
                                            // The Contains check prevents a duplicate "General
                                            // Comments" entry if the result set holds this element
                                            // more than once.
                                            if (!cmbG_CommentsType.Items.Contains("General Comments"))
                                            {
                                                cmbG_CommentsType.Items.Add("General Comments");
                                            }
                                            // The asterisk goes on lblG_Comments, the caption of
                                            // the comment area, while the combo's Tag records R or
                                            // O.
                                            if (!lblG_Comments.Text.Contains("*"))
                                            {
                                                lblG_Comments.Text = lblG_Comments.Text + "*";
                                            }
                                            cmbG_CommentsType.Tag = "R";
                                            break;
                                        case "O":
                                            if (!cmbG_CommentsType.Items.Contains("General Comments"))
                                            {
                                                cmbG_CommentsType.Items.Add("General Comments");
                                            }
                                            lblG_Comments.Text = lblG_Comments.Text.Replace("*", "");
                                            cmbG_CommentsType.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The GM authorization and service management reason fields never
                                // change visibility here. NA blanks the text and empties the Tag,
                                // and R or O adjust only the caption and the Tag. The loop that
                                // follows reads these Tags to decide which authorization comment
                                // types the combo offers.
                                case "GM Pre-Repair Authorization Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_PreAuthNum.Text = string.Empty;
                                            // An empty Tag here, with an empty pre-repair comments
                                            // Tag, removes "GM Pre-Repair Authorization" from the
                                            // comment types after the loop.
                                            txtG_PreAuthNum.Tag = "";
                                            break;
                                        case "R":
                                            if (!lblG_PreAuthNum.Text.Contains("*"))
                                            {
                                                lblG_PreAuthNum.Text = lblG_PreAuthNum.Text + "*";
                                            }
                                            txtG_PreAuthNum.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_PreAuthNum.Text = lblG_PreAuthNum.Text.Replace("*", "");
                                            txtG_PreAuthNum.Tag = "O";
                                            break;
                                    }
                                    break;
                                // A non-empty Tag on either this field or the pre-repair code is
                                // enough to offer the "GM Pre-Repair Authorization" comment type.
                                case "GM Pre-Repair Authorization Comments":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_PreAuthComments.Text = string.Empty;
                                            txtG_PreAuthComments.Tag = "";
                                            break;
                                        case "R":
                                            if (!lblG_PreAuthComments.Text.Contains("*"))
                                            {
                                                lblG_PreAuthComments.Text = lblG_PreAuthComments.Text + "*";
                                            }
                                            txtG_PreAuthComments.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_PreAuthComments.Text = lblG_PreAuthComments.Text.Replace("*", "");
                                            txtG_PreAuthComments.Tag = "O";
                                            break;
                                    }
                                    break;
                                // This Tag on its own decides whether "GM Authorization" is
                                // offered as a comment type after the loop.
                                case "GM Wholesale Authorization Comments":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            // NA blanks the wholesale comment text, and the
                                            // emptied Tag then drops the "GM Authorization" entry
                                            // from the combo.
                                            txtG_WholesaleComm.Text = string.Empty;
                                            txtG_WholesaleComm.Tag = "";
                                            break;
                                        case "R":
                                            if (!lblG_WholesaleComm.Text.Contains("*"))
                                            {
                                                lblG_WholesaleComm.Text = lblG_WholesaleComm.Text + "*";
                                            }
                                            txtG_WholesaleComm.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_WholesaleComm.Text = lblG_WholesaleComm.Text.Replace("*", "");
                                            txtG_WholesaleComm.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The labour operation code uses a text box with its own label.
                                // Its Tag is not read again in this method.
                                case "Labour Operation Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtL_LaborCode.Visible = false;
                                            lblL_LaborCode.Visible = false;
                                            // Clearing the code on NA keeps an earlier entry from
                                            // staying in the hidden field.
                                            txtL_LaborCode.Text = string.Empty;
                                            txtL_LaborCode.Tag = "";
                                            break;
                                        case "R":
                                            txtL_LaborCode.Visible = true;
                                            lblL_LaborCode.Visible = true;
                                            if (!lblL_LaborCode.Text.Contains("*"))
                                            {
                                                lblL_LaborCode.Text = lblL_LaborCode.Text + "*";
                                            }
                                            txtL_LaborCode.Tag = "R";
                                            break;
                                        case "O":
                                            txtL_LaborCode.Visible = true;
                                            lblL_LaborCode.Visible = true;
                                            lblL_LaborCode.Text = lblL_LaborCode.Text.Replace("*", "");
                                            txtL_LaborCode.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Net item rows change no control directly. R and O pass the first
                                // four characters of the selected transaction type to
                                // AvailableNetItems, and NA passes an empty string. The status is
                                // stored in _NetItemAmount, which later decides whether the net
                                // items tab is enabled. Substring(0, 4) needs a selected item
                                // whose text is at least four characters long. Otherwise the inner
                                // catch handles the exception and the remaining rows are skipped.
                                case "Net Item Amount":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            AvailableNetItems(string.Empty);
                                            // This method writes _NetItemAmount only when a Net
                                            // Item Amount row is read. An empty value here counts
                                            // as "not in use" for the tab check below.
                                            _NetItemAmount = string.Empty;
                                            break;
                                        case "R":
                                            AvailableNetItems(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            _NetItemAmount = "R";
                                            break;
                                        case "O":
                                            AvailableNetItems(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            _NetItemAmount = "O";
                                            break;
                                    }
                                    break;
                                // Net item code works like the amount row, but its status also
                                // decides whether the notes label shows. When both net item rows
                                // come back, AvailableNetItems runs once for each of them.
                                case "Net Item Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            AvailableNetItems(string.Empty);
                                            _NetItemCode = string.Empty;
                                            break;
                                        case "R":
                                            AvailableNetItems(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            // "R" stored here is the only value that makes
                                            // lblNetItemNotes visible after the loop.
                                            _NetItemCode = "R";
                                            break;
                                        case "O":
                                            AvailableNetItems(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            _NetItemCode = "O";
                                            break;
                                    }
                                    break;
                                // The Non-GM part indicator is a check box captioned by its own
                                // text. NA hides it and empties its Tag; its checked state is not
                                // changed here.
                                case "Non-GM Part Indicator":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            chkP_Non_GM.Visible = false;
                                            chkP_Non_GM.Tag = "";
                                            break;
                                        case "R":
                                            chkP_Non_GM.Visible = true;
                                            // The asterisk is appended to the check box text,
                                            // because the box has no separate label.
                                            if (!chkP_Non_GM.Text.Contains("*"))
                                            {
                                                chkP_Non_GM.Text = chkP_Non_GM.Text + "*";
                                            }
                                            chkP_Non_GM.Tag = "R";
                                            break;
                                        case "O":
                                            chkP_Non_GM.Visible = true;
                                            chkP_Non_GM.Text = chkP_Non_GM.Text.Replace("*", "");
                                            chkP_Non_GM.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The original installation date is a date control with a separate
                                // label. NA hides both and clears the date through Text.
                                case "Original Installation Date":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblG_OrigInstallDate.Visible = false;
                                            dtG_OrigInstallDate.Visible = false;
                                            dtG_OrigInstallDate.Text = string.Empty;
                                            dtG_OrigInstallDate.Tag = "";
                                            break;
                                        case "R":
                                            lblG_OrigInstallDate.Visible = true;
                                            if (!lblG_OrigInstallDate.Text.Contains("*"))
                                            {
                                                lblG_OrigInstallDate.Text = lblG_OrigInstallDate.Text + "*";
                                            }
                                            dtG_OrigInstallDate.Visible = true;
                                            dtG_OrigInstallDate.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_OrigInstallDate.Visible = true;
                                            lblG_OrigInstallDate.Text = lblG_OrigInstallDate.Text.Replace("*", "");
                                            dtG_OrigInstallDate.Visible = true;
                                            dtG_OrigInstallDate.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The original installation distance uses the standard label and
                                // text box handling. NA blanks the distance when it hides the box.
                                case "Original Installation Distance":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblG_OrigInstallDist.Visible = false;
                                            txtG_OrigInstallDist.Visible = false;
                                            txtG_OrigInstallDist.Text = string.Empty;
                                            txtG_OrigInstallDist.Tag = "";
                                            break;
                                        case "R":
                                            lblG_OrigInstallDist.Visible = true;
                                            if (!lblG_OrigInstallDist.Text.Contains("*"))
                                            {
                                                lblG_OrigInstallDist.Text = lblG_OrigInstallDist.Text + "*";
                                            }
                                            txtG_OrigInstallDist.Visible = true;
                                            txtG_OrigInstallDist.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_OrigInstallDist.Visible = true;
                                            lblG_OrigInstallDist.Text = lblG_OrigInstallDist.Text.Replace("*", "");
                                            txtG_OrigInstallDist.Visible = true;
                                            txtG_OrigInstallDist.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The original job card number uses the standard label and text
                                // box handling. Its Tag is not consulted again in this method.
                                case "Original Job Card Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblG_OrigJobCardNum.Visible = false;
                                            txtG_OrigJobCardNum.Visible = false;
                                            txtG_OrigJobCardNum.Text = string.Empty;
                                            txtG_OrigJobCardNum.Tag = "";
                                            break;
                                        case "R":
                                            lblG_OrigJobCardNum.Visible = true;
                                            if (!lblG_OrigJobCardNum.Text.Contains("*"))
                                            {
                                                lblG_OrigJobCardNum.Text = lblG_OrigJobCardNum.Text + "*";
                                            }
                                            txtG_OrigJobCardNum.Visible = true;
                                            txtG_OrigJobCardNum.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_OrigJobCardNum.Visible = true;
                                            lblG_OrigJobCardNum.Text = lblG_OrigJobCardNum.Text.Replace("*", "");
                                            txtG_OrigJobCardNum.Visible = true;
                                            txtG_OrigJobCardNum.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The Tags of Part Number and Part Quantity decide after the loop
                                // whether the parts list, its save and delete buttons and the
                                // parts tab are available.
                                case "Part Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblP_PartNum.Visible = false;
                                            txtP_PartNum.Visible = false;
                                            // Blanking the part number on NA matters beyond this
                                            // field: with the quantity Tag also empty, the whole
                                            // parts tab is disabled after the loop.
                                            txtP_PartNum.Text = string.Empty;
                                            txtP_PartNum.Tag = "";
                                            break;
                                        case "R":
                                            lblP_PartNum.Visible = true;
                                            if (!lblP_PartNum.Text.Contains("*"))
                                            {
                                                lblP_PartNum.Text = lblP_PartNum.Text + "*";
                                            }
                                            txtP_PartNum.Visible = true;
                                            txtP_PartNum.Tag = "R";
                                            break;
                                        case "O":
                                            lblP_PartNum.Visible = true;
                                            lblP_PartNum.Text = lblP_PartNum.Text.Replace("*", "");
                                            txtP_PartNum.Visible = true;
                                            txtP_PartNum.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Part quantity is the second field that can open the parts tab. A
                                // non-empty Tag here is enough on its own.
                                case "Part Quantity":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblP_PartQty.Visible = false;
                                            txtP_PartQty.Visible = false;
                                            txtP_PartQty.Text = string.Empty;
                                            txtP_PartQty.Tag = "";
                                            break;
                                        case "R":
                                            lblP_PartQty.Visible = true;
                                            if (!lblP_PartQty.Text.Contains("*"))
                                            {
                                                lblP_PartQty.Text = lblP_PartQty.Text + "*";
                                            }
                                            txtP_PartQty.Visible = true;
                                            txtP_PartQty.Tag = "R";
                                            break;
                                        case "O":
                                            lblP_PartQty.Visible = true;
                                            lblP_PartQty.Text = lblP_PartQty.Text.Replace("*", "");
                                            txtP_PartQty.Visible = true;
                                            txtP_PartQty.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The repair completion date is handled like the other dates. NA
                                // clears it through its Text property and empties the Tag.
                                case "Repair Completion Date":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblG_CompletionDate.Visible = false;
                                            dtG_CompletionDate.Visible = false;
                                            dtG_CompletionDate.Text = string.Empty;
                                            dtG_CompletionDate.Tag = "";
                                            break;
                                        case "R":
                                            lblG_CompletionDate.Visible = true;
                                            if (!lblG_CompletionDate.Text.Contains("*"))
                                            {
                                                lblG_CompletionDate.Text = lblG_CompletionDate.Text + "*";
                                            }
                                            dtG_CompletionDate.Visible = true;
                                            dtG_CompletionDate.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_CompletionDate.Visible = true;
                                            lblG_CompletionDate.Text = lblG_CompletionDate.Text.Replace("*", "");
                                            dtG_CompletionDate.Visible = true;
                                            dtG_CompletionDate.Tag = "O";
                                            break;
                                    }
                                    break;
                                // The serial number box is captioned by lblP_SerialNum. Both
                                // change together for every status.
                                case "Serial Part Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblP_SerialNum.Visible = false;
                                            txtP_SerialNumber.Visible = false;
                                            txtP_SerialNumber.Text = string.Empty;
                                            txtP_SerialNumber.Tag = "";
                                            break;
                                        case "R":
                                            lblP_SerialNum.Visible = true;
                                            if (!lblP_SerialNum.Text.Contains("*"))
                                            {
                                                lblP_SerialNum.Text = lblP_SerialNum.Text + "*";
                                            }
                                            txtP_SerialNumber.Visible = true;
                                            txtP_SerialNumber.Tag = "R";
                                            break;
                                        case "O":
                                            lblP_SerialNum.Visible = true;
                                            lblP_SerialNum.Text = lblP_SerialNum.Text.Replace("*", "");
                                            txtP_SerialNumber.Visible = true;
                                            txtP_SerialNumber.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Service agent trade is a check box captioned by its own text. NA
                                // hides it, unchecks it and empties its Tag.
                                case "Service Agent Trade":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            chkP_AgentTrade.Visible = false;
                                            chkP_AgentTrade.Checked = false;
                                            chkP_AgentTrade.Tag = "";
                                            break;
                                        case "R":
                                            chkP_AgentTrade.Visible = true;
                                            // The asterisk is added to the check box text itself,
                                            // with the same one-asterisk guard as the labels.
                                            if (!chkP_AgentTrade.Text.Contains("*"))
                                            {
                                                chkP_AgentTrade.Text = chkP_AgentTrade.Text + "*";
                                            }
                                            chkP_AgentTrade.Tag = "R";
                                            break;
                                        case "O":
                                            chkP_AgentTrade.Visible = true;
                                            chkP_AgentTrade.Text = chkP_AgentTrade.Text.Replace("*", "");
                                            chkP_AgentTrade.Tag = "O";
                                            break;
                                    }
                                    break;
                                // This element governs a code text box with add and delete
                                // buttons, and stores its status in _SelfAuthItems instead of a
                                // Tag. None of its branches changes a caption, so R shows no
                                // asterisk. A non-empty _SelfAuthItems later offers "Service Agent
                                // Self Authorization" as a comment type.
                                case "Service Management Authorization Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            lblAuthCode.Visible = false;
                                            txtAuthCode.Visible = false;
                                            btnAddCode.Visible = false;
                                            btnDeleteCode.Visible = false;
                                            txtAuthCode.Text = string.Empty;
                                            // If _SelfAuthItems is empty and the reason Tag below
                                            // is also empty, the self-authorization comment type
                                            // is removed after the loop.
                                            _SelfAuthItems = "";
                                            break;
                                        case "R":
                                            lblAuthCode.Visible = true;
                                            txtAuthCode.Visible = true;
                                            btnAddCode.Visible = true;
                                            btnDeleteCode.Visible = true;
                                            _SelfAuthItems = "R";
                                            break;
                                        case "O":
                                            lblAuthCode.Visible = true;
                                            txtAuthCode.Visible = true;
                                            btnAddCode.Visible = true;
                                            btnDeleteCode.Visible = true;
                                            _SelfAuthItems = "O";
                                            break;
                                    }
                                    break;
                                // The reason field behaves like the GM authorization comment
                                // fields: it never changes visibility, and only its caption and
                                // Tag follow the status. Its Tag pairs with _SelfAuthItems in the
                                // self-authorization comment check.
                                case "Service Management Reason for Authorization":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_SelfAuthComm.Text = string.Empty;
                                            txtG_SelfAuthComm.Tag = "";
                                            break;
                                        case "R":
                                            if (!lblG_SelfAuthComm.Text.Contains("*"))
                                            {
                                                lblG_SelfAuthComm.Text = lblG_SelfAuthComm.Text + "*";
                                            }
                                            txtG_SelfAuthComm.Tag = "R";
                                            break;
                                        case "O":
                                            lblG_SelfAuthComm.Text = lblG_SelfAuthComm.Text.Replace("*", "");
                                            txtG_SelfAuthComm.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Technician number is a combo box. NA clears it with
                                // SelectedIndex set to -1, and its Tag is the third input to the
                                // correction group check.
                                case "Technician Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            cmbCCC_TechNum.Visible = false;
                                            lblCCC_TechNum.Visible = false;
                                            cmbCCC_TechNum.SelectedIndex = -1;
                                            cmbCCC_TechNum.Tag = "";
                                            break;
                                        case "R":
                                            cmbCCC_TechNum.Visible = true;
                                            lblCCC_TechNum.Visible = true;
                                            if (!lblCCC_TechNum.Text.Contains("*"))
                                            {
                                                lblCCC_TechNum.Text = lblCCC_TechNum.Text + "*";
                                            }
                                            cmbCCC_TechNum.Tag = "R";
                                            break;
                                        case "O":
                                            cmbCCC_TechNum.Visible = true;
                                            lblCCC_TechNum.Visible = true;
                                            lblCCC_TechNum.Text = lblCCC_TechNum.Text.Replace("*", "");
                                            cmbCCC_TechNum.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Transaction category sets no Tag or caption. R and O both call
                                // TransactionFlags with the four-character prefix of the selected
                                // transaction type, and NA calls it with an empty string. The same
                                // Substring precondition as the net item rows applies.
                                case "Transaction Category":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            TransactionFlags(string.Empty);
                                            break;
                                        case "R":
                                            TransactionFlags(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            break;
                                        case "O":
                                            TransactionFlags(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                                            break;
                                    }
                                    break;
                                // The transaction line number uses a text box with its own label.
                                // NA hides both and blanks the line number.
                                case "Transaction Line Number":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtG_LineNum.Visible = false;
                                            lblG_LineNumber.Visible = false;
                                            txtG_LineNum.Text = string.Empty;
                                            txtG_LineNum.Tag = "";
                                            break;
                                        case "R":
                                            txtG_LineNum.Visible = true;
                                            lblG_LineNumber.Visible = true;
                                            if (!lblG_LineNumber.Text.Contains("*"))
                                            {
                                                lblG_LineNumber.Text = lblG_LineNumber.Text + "*";
                                            }
                                            txtG_LineNum.Tag = "R";
                                            break;
                                        case "O":
                                            txtG_LineNum.Visible = true;
                                            lblG_LineNumber.Visible = true;
                                            lblG_LineNumber.Text = lblG_LineNumber.Text.Replace("*", "");
                                            txtG_LineNum.Tag = "O";
                                            break;
                                    }
                                    break;

                                // For transaction type code, NA only empties the Tag. The combo
                                // and its label keep whatever visibility they had. R and O make
                                // both visible.
                                case "Transaction Type Code":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            cmbG_TransactionType.Tag = "";
                                            break;
                                        case "R":
                                            cmbG_TransactionType.Visible = true;
                                            lblG_TransactionType.Visible = true;
                                            if (!lblG_TransactionType.Text.Contains("*"))
                                            {
                                                lblG_TransactionType.Text = lblG_TransactionType.Text + "*";
                                            }
                                            // The combo's Tag records the status, while the
                                            // asterisk is placed on lblG_TransactionType.
                                            cmbG_TransactionType.Tag = "R";
                                            break;
                                        case "O":
                                            cmbG_TransactionType.Visible = true;
                                            lblG_TransactionType.Visible = true;
                                            lblG_TransactionType.Text = lblG_TransactionType.Text.Replace("*", "");
                                            cmbG_TransactionType.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Unit part cost uses a text box with its own label. NA hides both
                                // and blanks the cost.
                                case "Unit Part Cost":
                                    switch (availDataElementStatus)
                                    {
                                        case "NA":
                                            txtP_Cost.Visible = false;
                                            lblP_Cost.Visible = false;
                                            txtP_Cost.Text = string.Empty;
                                            txtP_Cost.Tag = "";
                                            break;
                                        case "R":
                                            txtP_Cost.Visible = true;
                                            lblP_Cost.Visible = true;
                                            if (!lblP_Cost.Text.Contains("*"))
                                            {
                                                lblP_Cost.Text = lblP_Cost.Text + "*";
                                            }
                                            txtP_Cost.Tag = "R";
                                            break;
                                        case "O":
                                            txtP_Cost.Visible = true;
                                            lblP_Cost.Visible = true;
                                            lblP_Cost.Text = lblP_Cost.Text.Replace("*", "");
                                            txtP_Cost.Tag = "O";
                                            break;
                                    }
                                    break;
                                // Jobber Number is matched but has no effect, the same as an
                                // element name with no case.
                                case "Jobber Number":
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Re-initialize
                        InitializeCCC();
                        // When the code and flag match no rows, the form sections are reset by
                        // their Initialize methods instead of row by row. Execution then carries
                        // on into the group, tab and comment checks below, which read whatever
                        // Tags and fields those methods leave.
                        InitializeLabor();
                        InitializeParts();
                        InitializePricing();
                        InitializeNetItems();
                        InitializeGeneral();
                    }

                    // Enable/Disable CCC Tab
                    bool toEnable = false;
                    // A group counts as in use when any of its controls holds a non-empty Tag.
                    // Each && pair binds before ||, so every null check guards its own ToString.
                    // This method does not clear the Tags of elements that are absent from the
                    // rows, so such a control contributes whatever Tag it already held.
                    if (cmbCCC_CauseCode.Tag != null && cmbCCC_CauseCode.Tag.ToString() != string.Empty
                        || txtCCC_CauseDescription.Tag != null && txtCCC_CauseDescription.Tag.ToString() != string.Empty)
                    {
                        gbCCC_Cause.Visible = true;
                        // toEnable gathers the three group checks, so the CCC tab is enabled when
                        // at least one group is visible.
                        toEnable = true;
                    }
                    else
                    {
                        gbCCC_Cause.Visible = false;
                    }
                    if (cmbCCC_CustCompCode.Tag != null && cmbCCC_CustCompCode.Tag.ToString() != string.Empty
                        || txtCCC_CompDescription.Tag != null && txtCCC_CompDescription.Tag.ToString() != string.Empty)
                    {
                        // Complaint code or complaint description being tagged is enough to show
                        // the complaint group and enable the tab.
                        gbCCC_Complaint.Visible = true;
                        toEnable = true;
                    }
                    else
                    {
                        gbCCC_Complaint.Visible = false;
                    }
                    if (chkCCC_AddOn.Tag != null && chkCCC_AddOn.Tag.ToString() != string.Empty
                        || txtCCC_CorrectionDescription.Tag != null && txtCCC_CorrectionDescription.Tag.ToString() != string.Empty
                        || cmbCCC_TechNum.Tag != null && cmbCCC_TechNum.Tag.ToString() != string.Empty )
                    {
                        // Any one of Add Credit, correction description or technician number being
                        // tagged shows the correction group.
                        gbCCC_Correction.Visible = true;
                        toEnable = true;
                    }
                    else
                    {
                        gbCCC_Correction.Visible = false;
                    }
                    // Tab index 1 holds the cause, complaint and correction groups. For example,
                    // if only Technician Number is tagged "O", the correction group shows, the
                    // other two are hidden, and the tab is enabled.
                    tabClaimEntry.Tabs[1].Enabled = toEnable;
                    // Add Comment 
                    if (txtG_WholesaleComm.Tag != null && txtG_WholesaleComm.Tag.ToString() != string.Empty)
                    {
                        // After the loop, authorization entries are added in a fixed order: GM
                        // Authorization, then GM Pre-Repair Authorization, then Service Agent Self
                        // Authorization, all after General Comments when it is present. Each
                        // addition is guarded by Contains, and each Remove does nothing when the
                        // entry is absent.
                        if (!cmbG_CommentsType.Items.Contains("GM Authorization"))
                        {
                            cmbG_CommentsType.Items.Add("GM Authorization");
                        }
                    }
                    else
                    {
                        cmbG_CommentsType.Items.Remove("GM Authorization");
                    }
                    // Either pre-repair field being in use is enough to offer this comment type.
                    if ((txtG_PreAuthNum.Tag != null && txtG_PreAuthNum.Tag.ToString() != string.Empty)
                        || (txtG_PreAuthComments.Tag != null && txtG_PreAuthComments.Tag.ToString() != string.Empty))
                    {
                        if (!cmbG_CommentsType.Items.Contains("GM Pre-Repair Authorization"))
                        {
                            cmbG_CommentsType.Items.Add("GM Pre-Repair Authorization");
                        }
                    }
                    else
                    {
                        cmbG_CommentsType.Items.Remove("GM Pre-Repair Authorization");
                    }
                    // Self authorization counts as in use when the authorization code status field
                    // is set or the reason Tag is non-empty.
                    if (_SelfAuthItems != string.Empty || (txtG_SelfAuthComm.Tag != null && txtG_SelfAuthComm.Tag.ToString() != string.Empty))
                    {
                        if (!cmbG_CommentsType.Items.Contains("Service Agent Self Authorization"))
                        {
                            cmbG_CommentsType.Items.Add("Service Agent Self Authorization");
                        }
                    }
                    else
                    {
                        cmbG_CommentsType.Items.Remove("Service Agent Self Authorization");
                    }
                    if (cmbG_CommentsType.Items.Count > 0)
                    {
                        // When entries exist, General Comments is preselected if it is offered;
                        // otherwise the first entry is. For example, rows that tag only the
                        // wholesale comments and the self-authorization reason give the list GM
                        // Authorization, Service Agent Self Authorization, and GM Authorization is
                        // selected.
                        if (cmbG_CommentsType.Items.Contains("General Comments"))
                        {
                            cmbG_CommentsType.SelectedItem = ("General Comments");
                        }
                        else
                        {
                            cmbG_CommentsType.SelectedIndex = 0;
                        }
                        cmbG_CommentsType.Visible = true;
                    }
                    else
                    {
                        // An empty list passes the comment area to InitializeComments instead of
                        // showing an empty combo.
                        InitializeComments();
                    }
                    // Enable/Disable Parts Tab
                    if ((txtP_PartNum.Tag != null && txtP_PartNum.Tag.ToString() != string.Empty)
                        || (txtP_PartQty.Tag != null && txtP_PartQty.Tag.ToString() != string.Empty))
                    {
                        // The parts list, its direction text, label bar and save and delete
                        // buttons are shown together with tab index 3 whenever part number or part
                        // quantity is tagged.
                        lbP_Parts.Visible = true;
                        lblP_Directions.Visible = true;
                        lblP_LabelBar.Visible = true;
                        btnP_Save.Visible = true;
                        btnP_Delete.Visible = true;
                        tabClaimEntry.Tabs[3].Enabled = true;
                    }
                    else
                    {
                        // The else branch hides the same five controls and disables the tab, so
                        // the parts controls and the tab switch together.
                        lbP_Parts.Visible = false;
                        lblP_Directions.Visible = false;
                        lblP_LabelBar.Visible = false;
                        btnP_Delete.Visible = false;
                        btnP_Save.Visible = false;
                        tabClaimEntry.Tabs[3].Enabled = false;
                    }
                    // Enable/Disable Net Items Tab
                    if (_NetItemAmount != string.Empty || _NetItemCode != string.Empty)
                    {
                        // Tab index 4 holds the net items. It is enabled if either net item field
                        // applies. The notes label appears only when the net item code is
                        // required.
                        tabClaimEntry.Tabs[4].Enabled = true;
                        if (_NetItemCode == "R")
                        {
                            lblNetItemNotes.Visible = true;
                        }
                        else
                        {
                            lblNetItemNotes.Visible = false;
                        }
                    }
                    else
                    {
                        // With neither net item field set, the tab is disabled and the notes label
                        // is hidden, whatever their earlier state.
                        tabClaimEntry.Tabs[4].Enabled = false;
                        lblNetItemNotes.Visible = false;
                    }

                }
                catch (Exception ex)
                {
                    // Errors from reading rows or updating controls are passed to
                    // modComm.HandleException and not rethrown. The method then returns normally
                    // with the form partly updated.
                    modComm.HandleException(ex, "Net Items");
                }
                finally
                {
                    // Close Reader
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors from opening the connection or executing the query are handled here. By
                // this point the comment combo has already been emptied, and the rest of the form
                // is as it was before the call.
                modComm.HandleException(ex, "Net Items");
            }
            finally
            {
                // This runs on every path, including after a failed Open, so the connection is not
                // left open by any exception handled above.
                connection.Close();
            }
        }
        #endregion
    }
}
