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
            this.SuspendLayout();
            // 
            // oglPanel
            // 
            this.oglPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oglPanel.Location = new System.Drawing.Point(0, 0);
            this.oglPanel.Name = "oglPanel";
            this.oglPanel.Size = new System.Drawing.Size(800, 600);
            this.oglPanel.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.oglPanel);
            this.Name = "MainForm";
            this.Text = "MiriVia - Éditeur de carte";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        public MiriVia.OglPanel oglPanel;
    }
}
