namespace setup
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox chkAid;
        private System.Windows.Forms.CheckBox chkRacc;
        private System.Windows.Forms.CheckBox chkWelrorio;
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkAid = new System.Windows.Forms.CheckBox();
            this.chkRacc = new System.Windows.Forms.CheckBox();
            this.chkWelrorio = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkAid
            // 
            this.chkAid.AutoSize = true;
            this.chkAid.Location = new System.Drawing.Point(10, 10);
            this.chkAid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkAid.Name = "chkAid";
            this.chkAid.Size = new System.Drawing.Size(107, 22);
            this.chkAid.TabIndex = 0;
            this.chkAid.Text = "Afficher l\'aide";
            this.chkAid.UseVisualStyleBackColor = true;
            // 
            // chkRacc
            // 
            this.chkRacc.AutoSize = true;
            this.chkRacc.Checked = true;
            this.chkRacc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRacc.Location = new System.Drawing.Point(10, 40);
            this.chkRacc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkRacc.Name = "chkRacc";
            this.chkRacc.Size = new System.Drawing.Size(211, 22);
            this.chkRacc.TabIndex = 1;
            this.chkRacc.Text = "Créer un raccourci sur le Bureau";
            this.chkRacc.UseVisualStyleBackColor = true;
            // 
            // chkWelrorio
            // 
            this.chkWelrorio.AutoSize = true;
            this.chkWelrorio.Checked = true;
            this.chkWelrorio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWelrorio.Location = new System.Drawing.Point(10, 70);
            this.chkWelrorio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkWelrorio.Name = "chkWelrorio";
            this.chkWelrorio.Size = new System.Drawing.Size(98, 22);
            this.chkWelrorio.TabIndex = 2;
            this.chkWelrorio.Text = "Lancer «welrorio»";
            this.chkWelrorio.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(130, 100);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(82, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&Valider";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 140);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkWelrorio);
            this.Controls.Add(this.chkRacc);
            this.Controls.Add(this.chkAid);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Form1";
            this.Text = "setup WELRORIO";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
