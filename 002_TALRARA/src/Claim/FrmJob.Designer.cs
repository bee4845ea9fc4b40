namespace TALRARA.Claim
{
    partial class FrmJob
    {
        //Control Declarations
        private System.Windows.Forms.MaskedTextBox txtP_PartNum;
        private System.Windows.Forms.RichTextBox txtP_CausalPartDesc;
        private System.Windows.Forms.TextBox txtP_CausalPart;
        private System.Windows.Forms.ListBox lbP_Parts;
        private System.Windows.Forms.TextBox txtG_LineNum;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabClaimEntry;
        private System.Windows.Forms.Button btnP_Continue;
        private System.Windows.Forms.Button btnNI_Continue;
        private System.Windows.Forms.Panel panNetItems;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbNI_NetItemType;
        private System.Windows.Forms.Button btnNI_Delete;
        private System.Windows.Forms.Button btnNI_Save;
        private System.Windows.Forms.ListBox lboNetItems;
        private System.Windows.Forms.Label lblNI_Table;
        private System.Windows.Forms.Panel panWarning;
        private System.Windows.Forms.Panel panCausalPartRequired;
        private System.Windows.Forms.TextBox txtL_LaborCode;
        private System.Windows.Forms.TextBox txtL_AdditionalLaborOpInfo;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtL_BaseLaborTime;
        private System.Windows.Forms.Button btnL_Continue;
    }
}
