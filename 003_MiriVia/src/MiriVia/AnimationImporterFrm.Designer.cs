namespace MiriVia
{
    partial class AnimationImporter
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_nomcalque = new System.Windows.Forms.Label();
            this.cmb_calques = new System.Windows.Forms.ComboBox();
            this.lbl_fileimport = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtTileset = new System.Windows.Forms.TextBox();
            this.btn_import = new System.Windows.Forms.Button();
            this.openTileSet = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAnchor = new System.Windows.Forms.ComboBox();
            this.chkDuplicate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lbl_nomcalque
            // 
            this.lbl_nomcalque.AutoSize = true;
            this.lbl_nomcalque.Location = new System.Drawing.Point(17, 28);
            this.lbl_nomcalque.Name = "lbl_nomcalque";
            this.lbl_nomcalque.Size = new System.Drawing.Size(126, 13);
            this.lbl_nomcalque.TabIndex = 0;
            this.lbl_nomcalque.Text = "Nom du calque à utiliser :";
            // 
            // cmb_calques
            // 
            this.cmb_calques.FormattingEnabled = true;
            this.cmb_calques.Location = new System.Drawing.Point(149, 25);
            this.cmb_calques.Name = "cmb_calques";
            this.cmb_calques.Size = new System.Drawing.Size(233, 21);
            this.cmb_calques.TabIndex = 2;
            // 
            // lbl_fileimport
            // 
            this.lbl_fileimport.AutoSize = true;
            this.lbl_fileimport.Location = new System.Drawing.Point(17, 85);
            this.lbl_fileimport.Name = "lbl_fileimport";
            this.lbl_fileimport.Size = new System.Drawing.Size(93, 13);
            this.lbl_fileimport.TabIndex = 3;
            this.lbl_fileimport.Text = "Fichier à importer :";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(307, 80);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 16;
            this.btnBrowse.Text = "Parcourir...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtTileset
            // 
            this.txtTileset.Location = new System.Drawing.Point(150, 82);
            this.txtTileset.Name = "txtTileset";
            this.txtTileset.ReadOnly = true;
            this.txtTileset.Size = new System.Drawing.Size(148, 20);
            this.txtTileset.TabIndex = 15;
            // 
            // btn_import
            // 
            this.btn_import.Location = new System.Drawing.Point(110, 299);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(188, 44);
            this.btn_import.TabIndex = 17;
            this.btn_import.Text = "Importer fond animé";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // openTileSet
            // 
            this.openTileSet.Filter = "Graphic Gals files|*.gal";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Ancre:";
            // 
            // cmbAnchor
            // 
            this.cmbAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnchor.FormattingEnabled = true;
            this.cmbAnchor.Items.AddRange(new object[] {
            "Top,Left"});
            this.cmbAnchor.Location = new System.Drawing.Point(149, 134);
            this.cmbAnchor.Name = "cmbAnchor";
            this.cmbAnchor.Size = new System.Drawing.Size(149, 21);
            this.cmbAnchor.TabIndex = 19;
            // 
            // chkDuplicate
            // 
            this.chkDuplicate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDuplicate.Checked = true;
            this.chkDuplicate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDuplicate.Location = new System.Drawing.Point(20, 183);
            this.chkDuplicate.Name = "chkDuplicate";
            this.chkDuplicate.Size = new System.Drawing.Size(224, 24);
            this.chkDuplicate.TabIndex = 20;
            this.chkDuplicate.Text = "Dupliquer tiles";
            this.chkDuplicate.UseVisualStyleBackColor = true;
            // 
            // AnimationImporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 371);
            this.Controls.Add(this.chkDuplicate);
            this.Controls.Add(this.cmbAnchor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtTileset);
            this.Controls.Add(this.lbl_fileimport);
            this.Controls.Add(this.cmb_calques);
            this.Controls.Add(this.lbl_nomcalque);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnimationImporter";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Importer un fond animé";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_nomcalque;
        private System.Windows.Forms.ComboBox cmb_calques;
        private System.Windows.Forms.Label lbl_fileimport;
        private System.Windows.Forms.Button btnBrowse;
        public System.Windows.Forms.TextBox txtTileset;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.OpenFileDialog openTileSet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAnchor;
        private System.Windows.Forms.CheckBox chkDuplicate;

    }
}
