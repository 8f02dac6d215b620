namespace MiriVia
{
    partial class MainForm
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
            this.oglPanel = new MiriVia.OglPanel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuOutils = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImporterFond = new System.Windows.Forms.ToolStripMenuItem();
            this.treeCalques = new System.Windows.Forms.TreeView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.lblOutil = new System.Windows.Forms.ToolStripLabel();
            this.cmbOutil = new System.Windows.Forms.ToolStripComboBox();
            this.lblMode = new System.Windows.Forms.ToolStripLabel();
            this.cmbMode = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblTile = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblObjet = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // oglPanel
            // 
            this.oglPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oglPanel.Location = new System.Drawing.Point(0, 0);
            this.oglPanel.Name = "oglPanel";
            this.oglPanel.Size = new System.Drawing.Size(800, 600);
            this.oglPanel.TabIndex = 0;
            this.oglPanel.OnSelectedTileChanged += new MiriVia.OglPanel.SelectedTileChanged(this.oglPanel_OnSelectedTileChanged);
            this.oglPanel.OnPositionTileChanged += new MiriVia.OglPanel.PositionTileChanged(this.oglPanel_OnPositionTileChanged);
            this.oglPanel.OnSelectedItemChanged += new MiriVia.OglPanel.SelectedItemChanged(this.oglPanel_OnSelectedItemChanged);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOutils});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.TabIndex = 4;
            // 
            // menuOutils
            // 
            this.menuOutils.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuImporterFond});
            this.menuOutils.Name = "menuOutils";
            this.menuOutils.Text = "Outils";
            // 
            // menuImporterFond
            // 
            this.menuImporterFond.Name = "menuImporterFond";
            this.menuImporterFond.Text = "Importer un fond animé...";
            this.menuImporterFond.Click += new System.EventHandler(this.menuImporterFond_Click);
            // 
            // treeCalques
            // 
            this.treeCalques.CheckBoxes = true;
            this.treeCalques.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeCalques.HideSelection = false;
            this.treeCalques.Name = "treeCalques";
            this.treeCalques.Size = new System.Drawing.Size(160, 553);
            this.treeCalques.TabIndex = 1;
            this.treeCalques.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeCalques_AfterCheck);
            this.treeCalques.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeCalques_AfterSelect);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblOutil,
            this.cmbOutil,
            this.lblMode,
            this.cmbMode});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.TabIndex = 2;
            // 
            // lblOutil
            // 
            this.lblOutil.Name = "lblOutil";
            this.lblOutil.Text = "Outil :";
            // 
            // cmbOutil
            // 
            this.cmbOutil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutil.Items.AddRange(new object[] {
            "Crayon",
            "Remplissage"});
            this.cmbOutil.Name = "cmbOutil";
            this.cmbOutil.SelectedIndexChanged += new System.EventHandler(this.cmbOutil_SelectedIndexChanged);
            // 
            // lblMode
            // 
            this.lblMode.Name = "lblMode";
            this.lblMode.Text = "Mode :";
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.Items.AddRange(new object[] {
            "Éditeur",
            "Jeu"});
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTile,
            this.lblPosition,
            this.lblObjet});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 3;
            // 
            // lblTile
            // 
            this.lblTile.Name = "lblTile";
            this.lblTile.Text = "Tile : -";
            // 
            // lblPosition
            // 
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Text = "Position : -";
            // 
            // lblObjet
            // 
            this.lblObjet.Name = "lblObjet";
            this.lblObjet.Text = "Objet : aucun";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.oglPanel);
            this.Controls.Add(this.treeCalques);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "MiriVia - Éditeur de carte";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public MiriVia.OglPanel oglPanel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuOutils;
        public System.Windows.Forms.ToolStripMenuItem menuImporterFond;
        public System.Windows.Forms.TreeView treeCalques;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel lblOutil;
        public System.Windows.Forms.ToolStripComboBox cmbOutil;
        private System.Windows.Forms.ToolStripLabel lblMode;
        public System.Windows.Forms.ToolStripComboBox cmbMode;
        private System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel lblTile;
        public System.Windows.Forms.ToolStripStatusLabel lblPosition;
        public System.Windows.Forms.ToolStripStatusLabel lblObjet;
    }
}
