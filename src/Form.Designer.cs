namespace Prima_Nota_Updater
{
    partial class Form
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button = new System.Windows.Forms.Button();
            this.tdLabel = new System.Windows.Forms.Label();
            this.pdLabel = new System.Windows.Forms.Label();
            this.dBar = new System.Windows.Forms.ProgressBar();
            this.tLabel = new System.Windows.Forms.Label();
            this.nLabel = new System.Windows.Forms.Label();
            this.teLabel = new System.Windows.Forms.Label();
            this.peLabel = new System.Windows.Forms.Label();
            this.eBar = new System.Windows.Forms.ProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button.Location = new System.Drawing.Point(175, 100);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(150, 50);
            this.button.TabIndex = 0;
            this.button.Text = "Aggiorna";
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // tdLabel
            // 
            this.tdLabel.AutoSize = true;
            this.tdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tdLabel.Location = new System.Drawing.Point(9, 134);
            this.tdLabel.Name = "tdLabel";
            this.tdLabel.Size = new System.Drawing.Size(91, 16);
            this.tdLabel.TabIndex = 8;
            this.tdLabel.Text = "Scaricamento";
            this.tdLabel.Visible = false;
            // 
            // pdLabel
            // 
            this.pdLabel.AutoSize = true;
            this.pdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pdLabel.Location = new System.Drawing.Point(435, 134);
            this.pdLabel.Name = "pdLabel";
            this.pdLabel.Size = new System.Drawing.Size(44, 16);
            this.pdLabel.TabIndex = 7;
            this.pdLabel.Text = "0.00%";
            this.pdLabel.Visible = false;
            // 
            // dBar
            // 
            this.dBar.Location = new System.Drawing.Point(117, 140);
            this.dBar.Name = "dBar";
            this.dBar.Size = new System.Drawing.Size(312, 6);
            this.dBar.TabIndex = 6;
            this.dBar.Visible = false;
            // 
            // tLabel
            // 
            this.tLabel.AutoSize = true;
            this.tLabel.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular);
            this.tLabel.Location = new System.Drawing.Point(140, 60);
            this.tLabel.Name = "tLabel";
            this.tLabel.Size = new System.Drawing.Size(225, 28);
            this.tLabel.TabIndex = 9;
            this.tLabel.Text = "Aggiornamento in corso";
            this.tLabel.Visible = false;
            // 
            // nLabel
            // 
            this.nLabel.AutoSize = true;
            this.nLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel.Location = new System.Drawing.Point(114, 171);
            this.nLabel.Name = "nLabel";
            this.nLabel.Size = new System.Drawing.Size(0, 18);
            this.nLabel.TabIndex = 10;
            // 
            // teLabel
            // 
            this.teLabel.AutoSize = true;
            this.teLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.teLabel.Location = new System.Drawing.Point(29, 174);
            this.teLabel.Name = "teLabel";
            this.teLabel.Size = new System.Drawing.Size(71, 16);
            this.teLabel.TabIndex = 13;
            this.teLabel.Text = "Estrazione";
            this.teLabel.Visible = false;
            // 
            // peLabel
            // 
            this.peLabel.AutoSize = true;
            this.peLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.peLabel.Location = new System.Drawing.Point(435, 174);
            this.peLabel.Name = "peLabel";
            this.peLabel.Size = new System.Drawing.Size(44, 16);
            this.peLabel.TabIndex = 12;
            this.peLabel.Text = "0.00%";
            this.peLabel.Visible = false;
            // 
            // eBar
            // 
            this.eBar.Location = new System.Drawing.Point(117, 180);
            this.eBar.Name = "eBar";
            this.eBar.Size = new System.Drawing.Size(312, 6);
            this.eBar.TabIndex = 11;
            this.eBar.Visible = false;
            // 
            // Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 250);
            this.Controls.Add(this.teLabel);
            this.Controls.Add(this.peLabel);
            this.Controls.Add(this.eBar);
            this.Controls.Add(this.nLabel);
            this.Controls.Add(this.tLabel);
            this.Controls.Add(this.tdLabel);
            this.Controls.Add(this.pdLabel);
            this.Controls.Add(this.dBar);
            this.Controls.Add(this.button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prima Nota Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button;
        private System.Windows.Forms.Label tdLabel;
        private System.Windows.Forms.Label pdLabel;
        private System.Windows.Forms.ProgressBar dBar;
        private System.Windows.Forms.ProgressBar eBar;
        private System.Windows.Forms.Label tLabel;
        private System.Windows.Forms.Label nLabel;
        private System.Windows.Forms.Label teLabel;
        private System.Windows.Forms.Label peLabel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
