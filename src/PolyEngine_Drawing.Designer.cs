namespace PolyEngine
{
    partial class PolyEngine_Drawing
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyEngine_Drawing));
            this.drawPaintSource = new System.Windows.Forms.PictureBox();
            this.drawPaintTools = new System.Windows.Forms.FlowLayoutPanel();
            this.toolFree = new System.Windows.Forms.Button();
            this.toolLine = new System.Windows.Forms.Button();
            this.toolSquare = new System.Windows.Forms.Button();
            this.toolEllipse = new System.Windows.Forms.Button();
            this.toolSpecial = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolColor = new System.Windows.Forms.Button();
            this.toolFill = new System.Windows.Forms.Button();
            this.toolErase = new System.Windows.Forms.Button();
            this.bBrushsize = new System.Windows.Forms.TrackBar();
            this.bBrushSizeL = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDrawingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDrawingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDrawingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coloredBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transparentBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDrawingSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.drawPaintSource)).BeginInit();
            this.drawPaintTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bBrushsize)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.AutoSize = false;
            toolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            toolStripMenuItem2.Enabled = false;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(202, 15);
            toolStripMenuItem2.Text = "___________________";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.AutoSize = false;
            toolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            toolStripMenuItem1.Enabled = false;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(202, 15);
            toolStripMenuItem1.Text = "___________________";
            // 
            // drawPaintSource
            // 
            this.drawPaintSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.drawPaintSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.drawPaintSource.Location = new System.Drawing.Point(12, 35);
            this.drawPaintSource.Name = "drawPaintSource";
            this.drawPaintSource.Size = new System.Drawing.Size(410, 354);
            this.drawPaintSource.TabIndex = 0;
            this.drawPaintSource.TabStop = false;
            this.drawPaintSource.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawPaintSource_MouseDown);
            this.drawPaintSource.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawPaintSource_MouseMove);
            this.drawPaintSource.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawPaintSource_MouseUp);
            // 
            // drawPaintTools
            // 
            this.drawPaintTools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(110)))), ((int)(((byte)(110)))), ((int)(((byte)(110)))));
            this.drawPaintTools.Controls.Add(this.toolFree);
            this.drawPaintTools.Controls.Add(this.toolLine);
            this.drawPaintTools.Controls.Add(this.toolSquare);
            this.drawPaintTools.Controls.Add(this.toolEllipse);
            this.drawPaintTools.Controls.Add(this.toolSpecial);
            this.drawPaintTools.Controls.Add(this.panel1);
            this.drawPaintTools.Controls.Add(this.toolColor);
            this.drawPaintTools.Controls.Add(this.toolFill);
            this.drawPaintTools.Controls.Add(this.toolErase);
            this.drawPaintTools.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drawPaintTools.Location = new System.Drawing.Point(0, 421);
            this.drawPaintTools.Name = "drawPaintTools";
            this.drawPaintTools.Size = new System.Drawing.Size(434, 40);
            this.drawPaintTools.TabIndex = 1;
            // 
            // toolFree
            // 
            this.toolFree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolFree.BackgroundImage")));
            this.toolFree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolFree.Location = new System.Drawing.Point(0, 0);
            this.toolFree.Margin = new System.Windows.Forms.Padding(0);
            this.toolFree.Name = "toolFree";
            this.toolFree.Size = new System.Drawing.Size(40, 40);
            this.toolFree.TabIndex = 0;
            this.toolFree.UseVisualStyleBackColor = true;
            this.toolFree.Click += new System.EventHandler(this.ToolFree_Click);
            // 
            // toolLine
            // 
            this.toolLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolLine.BackgroundImage")));
            this.toolLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolLine.Location = new System.Drawing.Point(40, 0);
            this.toolLine.Margin = new System.Windows.Forms.Padding(0);
            this.toolLine.Name = "toolLine";
            this.toolLine.Size = new System.Drawing.Size(40, 40);
            this.toolLine.TabIndex = 1;
            this.toolLine.UseVisualStyleBackColor = true;
            this.toolLine.Click += new System.EventHandler(this.ToolLine_Click);
            // 
            // toolSquare
            // 
            this.toolSquare.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolSquare.BackgroundImage")));
            this.toolSquare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolSquare.Location = new System.Drawing.Point(80, 0);
            this.toolSquare.Margin = new System.Windows.Forms.Padding(0);
            this.toolSquare.Name = "toolSquare";
            this.toolSquare.Size = new System.Drawing.Size(40, 40);
            this.toolSquare.TabIndex = 2;
            this.toolSquare.UseVisualStyleBackColor = true;
            this.toolSquare.Click += new System.EventHandler(this.ToolSquare_Click);
            // 
            // toolEllipse
            // 
            this.toolEllipse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolEllipse.BackgroundImage")));
            this.toolEllipse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolEllipse.Location = new System.Drawing.Point(120, 0);
            this.toolEllipse.Margin = new System.Windows.Forms.Padding(0);
            this.toolEllipse.Name = "toolEllipse";
            this.toolEllipse.Size = new System.Drawing.Size(40, 40);
            this.toolEllipse.TabIndex = 3;
            this.toolEllipse.UseVisualStyleBackColor = true;
            this.toolEllipse.Click += new System.EventHandler(this.ToolEllipse_Click);
            // 
            // toolSpecial
            // 
            this.toolSpecial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolSpecial.BackgroundImage")));
            this.toolSpecial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolSpecial.Location = new System.Drawing.Point(160, 0);
            this.toolSpecial.Margin = new System.Windows.Forms.Padding(0);
            this.toolSpecial.Name = "toolSpecial";
            this.toolSpecial.Size = new System.Drawing.Size(40, 40);
            this.toolSpecial.TabIndex = 7;
            this.toolSpecial.UseVisualStyleBackColor = true;
            this.toolSpecial.Click += new System.EventHandler(this.ToolSpecial_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(200, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 40);
            this.panel1.TabIndex = 6;
            // 
            // toolColor
            // 
            this.toolColor.BackColor = System.Drawing.Color.Black;
            this.toolColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolColor.Location = new System.Drawing.Point(240, 0);
            this.toolColor.Margin = new System.Windows.Forms.Padding(0);
            this.toolColor.Name = "toolColor";
            this.toolColor.Size = new System.Drawing.Size(40, 40);
            this.toolColor.TabIndex = 8;
            this.toolColor.UseVisualStyleBackColor = false;
            this.toolColor.Click += new System.EventHandler(this.ToolColor_Click);
            // 
            // toolFill
            // 
            this.toolFill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolFill.BackgroundImage")));
            this.toolFill.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolFill.Location = new System.Drawing.Point(280, 0);
            this.toolFill.Margin = new System.Windows.Forms.Padding(0);
            this.toolFill.Name = "toolFill";
            this.toolFill.Size = new System.Drawing.Size(40, 40);
            this.toolFill.TabIndex = 4;
            this.toolFill.UseVisualStyleBackColor = true;
            this.toolFill.Click += new System.EventHandler(this.toolFill_Click);
            // 
            // toolErase
            // 
            this.toolErase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolErase.BackgroundImage")));
            this.toolErase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.toolErase.Location = new System.Drawing.Point(320, 0);
            this.toolErase.Margin = new System.Windows.Forms.Padding(0);
            this.toolErase.Name = "toolErase";
            this.toolErase.Size = new System.Drawing.Size(40, 40);
            this.toolErase.TabIndex = 5;
            this.toolErase.UseVisualStyleBackColor = true;
            this.toolErase.Click += new System.EventHandler(this.toolErase_Click);
            // 
            // bBrushsize
            // 
            this.bBrushsize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bBrushsize.AutoSize = false;
            this.bBrushsize.Location = new System.Drawing.Point(80, 395);
            this.bBrushsize.Maximum = 50;
            this.bBrushsize.Minimum = 1;
            this.bBrushsize.Name = "bBrushsize";
            this.bBrushsize.Size = new System.Drawing.Size(342, 20);
            this.bBrushsize.TabIndex = 2;
            this.bBrushsize.Value = 10;
            this.bBrushsize.Scroll += new System.EventHandler(this.BBrushsize_Scroll);
            // 
            // bBrushSizeL
            // 
            this.bBrushSizeL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bBrushSizeL.AutoSize = true;
            this.bBrushSizeL.Font = new System.Drawing.Font("Nirmala UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBrushSizeL.ForeColor = System.Drawing.Color.White;
            this.bBrushSizeL.Location = new System.Drawing.Point(5, 400);
            this.bBrushSizeL.Name = "bBrushSizeL";
            this.bBrushSizeL.Size = new System.Drawing.Size(75, 15);
            this.bBrushSizeL.TabIndex = 3;
            this.bBrushSizeL.Text = "Brush Size 10";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(434, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveDrawingToolStripMenuItem,
            this.saveToResourcesToolStripMenuItem,
            this.loadDrawingToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveDrawingToolStripMenuItem
            // 
            this.saveDrawingToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.saveDrawingToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.saveDrawingToolStripMenuItem.Name = "saveDrawingToolStripMenuItem";
            this.saveDrawingToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveDrawingToolStripMenuItem.Text = "Save Drawing";
            this.saveDrawingToolStripMenuItem.Click += new System.EventHandler(this.SaveDrawingToolStripMenuItem_Click);
            // 
            // saveToResourcesToolStripMenuItem
            // 
            this.saveToResourcesToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.saveToResourcesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.saveToResourcesToolStripMenuItem.Name = "saveToResourcesToolStripMenuItem";
            this.saveToResourcesToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.saveToResourcesToolStripMenuItem.Text = "Save To Resources";
            this.saveToResourcesToolStripMenuItem.Click += new System.EventHandler(this.SaveToResourcesToolStripMenuItem_Click);
            // 
            // loadDrawingToolStripMenuItem
            // 
            this.loadDrawingToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.loadDrawingToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.loadDrawingToolStripMenuItem.Name = "loadDrawingToolStripMenuItem";
            this.loadDrawingToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.loadDrawingToolStripMenuItem.Text = "Load Drawing";
            this.loadDrawingToolStripMenuItem.Click += new System.EventHandler(this.LoadDrawingToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearDrawingToolStripMenuItem,
            toolStripMenuItem1,
            this.coloredBackgroundToolStripMenuItem,
            this.transparentBackgroundToolStripMenuItem,
            toolStripMenuItem2,
            this.snappingToolStripMenuItem,
            this.setDrawingSizeToolStripMenuItem});
            this.editToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // clearDrawingToolStripMenuItem
            // 
            this.clearDrawingToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.clearDrawingToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.clearDrawingToolStripMenuItem.Name = "clearDrawingToolStripMenuItem";
            this.clearDrawingToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.clearDrawingToolStripMenuItem.Text = "Reset Drawing";
            this.clearDrawingToolStripMenuItem.Click += new System.EventHandler(this.ClearDrawingToolStripMenuItem_Click);
            // 
            // coloredBackgroundToolStripMenuItem
            // 
            this.coloredBackgroundToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.coloredBackgroundToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.coloredBackgroundToolStripMenuItem.Name = "coloredBackgroundToolStripMenuItem";
            this.coloredBackgroundToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.coloredBackgroundToolStripMenuItem.Text = "Colored Background";
            this.coloredBackgroundToolStripMenuItem.Click += new System.EventHandler(this.ColoredBackgroundToolStripMenuItem_Click);
            // 
            // transparentBackgroundToolStripMenuItem
            // 
            this.transparentBackgroundToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.transparentBackgroundToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.transparentBackgroundToolStripMenuItem.Name = "transparentBackgroundToolStripMenuItem";
            this.transparentBackgroundToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.transparentBackgroundToolStripMenuItem.Text = "Transparent Background";
            this.transparentBackgroundToolStripMenuItem.Click += new System.EventHandler(this.TransparentBackgroundToolStripMenuItem_Click);
            // 
            // snappingToolStripMenuItem
            // 
            this.snappingToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.snappingToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.snappingToolStripMenuItem.Name = "snappingToolStripMenuItem";
            this.snappingToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.snappingToolStripMenuItem.Text = "Snapping";
            this.snappingToolStripMenuItem.Click += new System.EventHandler(this.SnappingToolStripMenuItem_Click);
            // 
            // setDrawingSizeToolStripMenuItem
            // 
            this.setDrawingSizeToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.setDrawingSizeToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.setDrawingSizeToolStripMenuItem.Name = "setDrawingSizeToolStripMenuItem";
            this.setDrawingSizeToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.setDrawingSizeToolStripMenuItem.Text = "Set Drawing Size";
            this.setDrawingSizeToolStripMenuItem.Click += new System.EventHandler(this.SetDrawingSizeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // PolyEngine_Drawing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.ClientSize = new System.Drawing.Size(434, 461);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.bBrushSizeL);
            this.Controls.Add(this.bBrushsize);
            this.Controls.Add(this.drawPaintTools);
            this.Controls.Add(this.drawPaintSource);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PolyEngine_Drawing";
            this.Text = "PolyEngine_Drawing";
            this.Load += new System.EventHandler(this.PolyEngine_Drawing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.drawPaintSource)).EndInit();
            this.drawPaintTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bBrushsize)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox drawPaintSource;
        private System.Windows.Forms.FlowLayoutPanel drawPaintTools;
        private System.Windows.Forms.Button toolFree;
        private System.Windows.Forms.Button toolLine;
        private System.Windows.Forms.Button toolSquare;
        private System.Windows.Forms.Button toolEllipse;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button toolFill;
        private System.Windows.Forms.Button toolErase;
        private System.Windows.Forms.Button toolSpecial;
        private System.Windows.Forms.TrackBar bBrushsize;
        private System.Windows.Forms.Label bBrushSizeL;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDrawingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadDrawingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearDrawingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coloredBackgroundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transparentBackgroundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem snappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDrawingSizeToolStripMenuItem;
        private System.Windows.Forms.Button toolColor;
    }
}
