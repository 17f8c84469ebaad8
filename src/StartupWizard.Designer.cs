namespace PolyEngine
{
    partial class StartupWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupWizard));
            this.ExProjects = new System.Windows.Forms.FlowLayoutPanel();
            this.ExBCreateNew = new System.Windows.Forms.Button();
            this.ExTitle = new System.Windows.Forms.Label();
            this.ExVersion = new System.Windows.Forms.Label();
            this.ExBSupport = new System.Windows.Forms.Button();
            this.ExProjectName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ExCreateNewGroup = new System.Windows.Forms.GroupBox();
            this.ExBCreateFinal = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ExTemplate = new System.Windows.Forms.ComboBox();
            this.ExUsePolyScript = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ExBChangeLog = new System.Windows.Forms.Button();
            this.ExSplitter = new System.Windows.Forms.Panel();
            this.ExLogo = new System.Windows.Forms.PictureBox();
            this.ExCreateNewGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // ExProjects
            // 
            this.ExProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExProjects.AutoScroll = true;
            this.ExProjects.BackColor = System.Drawing.Color.Transparent;
            this.ExProjects.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ExProjects.Location = new System.Drawing.Point(7, 38);
            this.ExProjects.Name = "ExProjects";
            this.ExProjects.Size = new System.Drawing.Size(320, 322);
            this.ExProjects.TabIndex = 0;
            this.ExProjects.WrapContents = false;
            // 
            // ExBCreateNew
            // 
            this.ExBCreateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExBCreateNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.ExBCreateNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ExBCreateNew.FlatAppearance.BorderSize = 0;
            this.ExBCreateNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExBCreateNew.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.ExBCreateNew.Location = new System.Drawing.Point(344, 145);
            this.ExBCreateNew.Name = "ExBCreateNew";
            this.ExBCreateNew.Size = new System.Drawing.Size(248, 28);
            this.ExBCreateNew.TabIndex = 1;
            this.ExBCreateNew.Text = "Create New Project";
            this.ExBCreateNew.UseVisualStyleBackColor = false;
            this.ExBCreateNew.Click += new System.EventHandler(this.ExBCreateNew_Click);
            // 
            // ExTitle
            // 
            this.ExTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExTitle.AutoSize = true;
            this.ExTitle.Font = new System.Drawing.Font("Nirmala UI", 17.25F);
            this.ExTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ExTitle.Location = new System.Drawing.Point(338, 12);
            this.ExTitle.Name = "ExTitle";
            this.ExTitle.Size = new System.Drawing.Size(132, 31);
            this.ExTitle.TabIndex = 3;
            this.ExTitle.Text = "Poly Engine";
            // 
            // ExVersion
            // 
            this.ExVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExVersion.AutoSize = true;
            this.ExVersion.Font = new System.Drawing.Font("Nirmala UI", 11F);
            this.ExVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.ExVersion.Location = new System.Drawing.Point(340, 43);
            this.ExVersion.Name = "ExVersion";
            this.ExVersion.Size = new System.Drawing.Size(80, 20);
            this.ExVersion.TabIndex = 4;
            this.ExVersion.Text = "Version 1.0";
            // 
            // ExBSupport
            // 
            this.ExBSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExBSupport.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ExBSupport.FlatAppearance.BorderSize = 0;
            this.ExBSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExBSupport.Font = new System.Drawing.Font("Nirmala UI", 8F);
            this.ExBSupport.Location = new System.Drawing.Point(344, 116);
            this.ExBSupport.Name = "ExBSupport";
            this.ExBSupport.Size = new System.Drawing.Size(248, 23);
            this.ExBSupport.TabIndex = 5;
            this.ExBSupport.Text = "Visit Documentation";
            this.ExBSupport.UseVisualStyleBackColor = false;
            this.ExBSupport.Click += new System.EventHandler(this.ExBSupport_Click);
            // 
            // ExProjectName
            // 
            this.ExProjectName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ExProjectName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ExProjectName.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.ExProjectName.Location = new System.Drawing.Point(98, 30);
            this.ExProjectName.MaxLength = 16;
            this.ExProjectName.Name = "ExProjectName";
            this.ExProjectName.Size = new System.Drawing.Size(132, 18);
            this.ExProjectName.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.label1.Location = new System.Drawing.Point(13, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "Project Name";
            // 
            // ExCreateNewGroup
            // 
            this.ExCreateNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExCreateNewGroup.Controls.Add(this.ExBCreateFinal);
            this.ExCreateNewGroup.Controls.Add(this.label3);
            this.ExCreateNewGroup.Controls.Add(this.ExTemplate);
            this.ExCreateNewGroup.Controls.Add(this.ExUsePolyScript);
            this.ExCreateNewGroup.Controls.Add(this.ExProjectName);
            this.ExCreateNewGroup.Controls.Add(this.label1);
            this.ExCreateNewGroup.Font = new System.Drawing.Font("Nirmala UI", 8.25F);
            this.ExCreateNewGroup.Location = new System.Drawing.Point(344, 184);
            this.ExCreateNewGroup.Name = "ExCreateNewGroup";
            this.ExCreateNewGroup.Size = new System.Drawing.Size(248, 165);
            this.ExCreateNewGroup.TabIndex = 8;
            this.ExCreateNewGroup.TabStop = false;
            this.ExCreateNewGroup.Text = "Create New Project";
            // 
            // ExBCreateFinal
            // 
            this.ExBCreateFinal.BackColor = System.Drawing.SystemColors.Control;
            this.ExBCreateFinal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ExBCreateFinal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ExBCreateFinal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ExBCreateFinal.Font = new System.Drawing.Font("Nirmala UI", 15.75F);
            this.ExBCreateFinal.Location = new System.Drawing.Point(16, 110);
            this.ExBCreateFinal.Name = "ExBCreateFinal";
            this.ExBCreateFinal.Size = new System.Drawing.Size(214, 49);
            this.ExBCreateFinal.TabIndex = 9;
            this.ExBCreateFinal.Text = "Create";
            this.ExBCreateFinal.UseVisualStyleBackColor = false;
            this.ExBCreateFinal.Click += new System.EventHandler(this.ExBCreateFinal_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.label3.Location = new System.Drawing.Point(13, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 15);
            this.label3.TabIndex = 10;
            this.label3.Text = "Template";
            // 
            // ExTemplate
            // 
            this.ExTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.ExTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExTemplate.FormattingEnabled = true;
            this.ExTemplate.Location = new System.Drawing.Point(75, 58);
            this.ExTemplate.Name = "ExTemplate";
            this.ExTemplate.Size = new System.Drawing.Size(155, 21);
            this.ExTemplate.TabIndex = 9;
            // 
            // ExUsePolyScript
            // 
            this.ExUsePolyScript.AutoSize = true;
            this.ExUsePolyScript.Checked = true;
            this.ExUsePolyScript.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ExUsePolyScript.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.ExUsePolyScript.Location = new System.Drawing.Point(13, 85);
            this.ExUsePolyScript.Name = "ExUsePolyScript";
            this.ExUsePolyScript.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ExUsePolyScript.Size = new System.Drawing.Size(112, 19);
            this.ExUsePolyScript.TabIndex = 8;
            this.ExUsePolyScript.Text = "Use Visual Script";
            this.ExUsePolyScript.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Nirmala UI", 9F);
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Available Projects";
            // 
            // ExBChangeLog
            // 
            this.ExBChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExBChangeLog.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ExBChangeLog.FlatAppearance.BorderSize = 0;
            this.ExBChangeLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExBChangeLog.Font = new System.Drawing.Font("Nirmala UI", 8F);
            this.ExBChangeLog.Location = new System.Drawing.Point(344, 87);
            this.ExBChangeLog.Name = "ExBChangeLog";
            this.ExBChangeLog.Size = new System.Drawing.Size(148, 23);
            this.ExBChangeLog.TabIndex = 9;
            this.ExBChangeLog.Text = "Show Change Log";
            this.ExBChangeLog.UseVisualStyleBackColor = false;
            this.ExBChangeLog.Click += new System.EventHandler(this.ExBChangeLog_Click);
            // 
            // ExSplitter
            // 
            this.ExSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.ExSplitter.Location = new System.Drawing.Point(12, 30);
            this.ExSplitter.Name = "ExSplitter";
            this.ExSplitter.Size = new System.Drawing.Size(280, 2);
            this.ExSplitter.TabIndex = 10;
            // 
            // ExLogo
            // 
            this.ExLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExLogo.Image = global::PolyEngine.Properties.Resources.PolyEngine_Logo_Original_100x100;
            this.ExLogo.Location = new System.Drawing.Point(498, 10);
            this.ExLogo.Name = "ExLogo";
            this.ExLogo.Size = new System.Drawing.Size(100, 100);
            this.ExLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ExLogo.TabIndex = 2;
            this.ExLogo.TabStop = false;
            // 
            // StartupWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.ClientSize = new System.Drawing.Size(604, 361);
            this.Controls.Add(this.ExSplitter);
            this.Controls.Add(this.ExBChangeLog);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ExCreateNewGroup);
            this.Controls.Add(this.ExBSupport);
            this.Controls.Add(this.ExVersion);
            this.Controls.Add(this.ExTitle);
            this.Controls.Add(this.ExLogo);
            this.Controls.Add(this.ExBCreateNew);
            this.Controls.Add(this.ExProjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartupWizard";
            this.Text = "Startup Wizard";
            this.Load += new System.EventHandler(this.StartupWizard_Load);
            this.ExCreateNewGroup.ResumeLayout(false);
            this.ExCreateNewGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.FlowLayoutPanel ExProjects;
        private System.Windows.Forms.Button ExBCreateNew;
        private System.Windows.Forms.PictureBox ExLogo;
        private System.Windows.Forms.Label ExTitle;
        private System.Windows.Forms.Label ExVersion;
        private System.Windows.Forms.Button ExBSupport;
        private System.Windows.Forms.TextBox ExProjectName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox ExCreateNewGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ExUsePolyScript;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ExTemplate;
        private System.Windows.Forms.Button ExBCreateFinal;
        private System.Windows.Forms.Button ExBChangeLog;
        private System.Windows.Forms.Panel ExSplitter;
    }
}
