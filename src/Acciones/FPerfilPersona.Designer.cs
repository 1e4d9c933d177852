namespace Modulo_Localizacion
{
    partial class FPerfilPersona
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._LPerfil = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._CBPerfil = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._CBPerfil)).BeginInit();
            this.SuspendLayout();
            // 
            // _LPerfil
            // 
            this._LPerfil.Location = new System.Drawing.Point(12, 20);
            this._LPerfil.Name = "_LPerfil";
            // 
            // _CBPerfil
            // 
            this._CBPerfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._CBPerfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBPerfil.Location = new System.Drawing.Point(150, 16);
            this._CBPerfil.Name = "_CBPerfil";
            this._CBPerfil.Size = new System.Drawing.Size(255, 21);
            // 
            // FPerfilPersona
            // 
            this.Controls.Add(this._CBPerfil);
            this.Controls.Add(this._LPerfil);
            this.Name = "FPerfilPersona";
            this.Size = new System.Drawing.Size(420, 56);
            this.Load += new System.EventHandler(this.FPerfilPersona_Load);
            ((System.ComponentModel.ISupportInitialize)(this._CBPerfil)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonLabel _LPerfil;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBPerfil;
    }
}
