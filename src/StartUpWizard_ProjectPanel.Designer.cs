namespace PolyEngine
{
    partial class StartUpWizard_ProjectPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.ExProject_Info = new System.Windows.Forms.Label();
            this.ExProject_Load = new System.Windows.Forms.Button();
            this.ExProject_Delete = new System.Windows.Forms.Button();
            this.ExProject_Name = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Controls.Add(this.ExProject_Info);
            this.panel2.Controls.Add(this.ExProject_Load);
            this.panel2.Controls.Add(this.ExProject_Delete);
            this.panel2.Controls.Add(this.ExProject_Name);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(290, 63);
            this.panel2.TabIndex = 5;
            // 
            // ExProject_Info
            // 
            this.ExProject_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExProject_Info.AutoSize = true;
            this.ExProject_Info.Font = new System.Drawing.Font("Nirmala UI", 7F);
            this.ExProject_Info.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.ExProject_Info.Location = new System.Drawing.Point(171, 33);
            this.ExProject_Info.Name = "ExProject_Info";
            this.ExProject_Info.Size = new System.Drawing.Size(102, 24);
            this.ExProject_Info.TabIndex = 3;
            this.ExProject_Info.Text = "Scripts: 12\r\nLast Access: 12/8/2019";
            // 
            // ExProject_Load
            // 
            this.ExProject_Load.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ExProject_Load.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.ExProject_Load.Location = new System.Drawing.Point(9, 31);
            this.ExProject_Load.Name = "ExProject_Load";
            this.ExProject_Load.Size = new System.Drawing.Size(156, 26);
            this.ExProject_Load.TabIndex = 2;
            this.ExProject_Load.Text = "Load Project";
            this.ExProject_Load.UseVisualStyleBackColor = true;
            // 
            // ExProject_Delete
            // 
            this.ExProject_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExProject_Delete.BackColor = System.Drawing.Color.RosyBrown;
            this.ExProject_Delete.FlatAppearance.BorderSize = 0;
            this.ExProject_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExProject_Delete.Font = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.ExProject_Delete.Location = new System.Drawing.Point(267, 3);
            this.ExProject_Delete.Name = "ExProject_Delete";
            this.ExProject_Delete.Size = new System.Drawing.Size(20, 20);
            this.ExProject_Delete.TabIndex = 1;
            this.ExProject_Delete.Text = "X";
            this.ExProject_Delete.UseVisualStyleBackColor = false;
            // 
            // ExProject_Name
            // 
            this.ExProject_Name.AutoSize = true;
            this.ExProject_Name.Font = new System.Drawing.Font("Nirmala UI", 11F, System.Drawing.FontStyle.Bold);
            this.ExProject_Name.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ExProject_Name.Location = new System.Drawing.Point(5, 5);
            this.ExProject_Name.Name = "ExProject_Name";
            this.ExProject_Name.Size = new System.Drawing.Size(121, 20);
            this.ExProject_Name.TabIndex = 0;
            this.ExProject_Name.Text = "PROJECT NAME";
            this.ExProject_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartUpWizard_ProjectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "StartUpWizard_ProjectPanel";
            this.Size = new System.Drawing.Size(290, 63);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Label ExProject_Info;
        public System.Windows.Forms.Button ExProject_Load;
        public System.Windows.Forms.Button ExProject_Delete;
        public System.Windows.Forms.Label ExProject_Name;
    }
}
