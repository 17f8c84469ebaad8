using System;
using System.Windows.Forms;
namespace PolyEngine
{
    partial class PolyScript_ExeScriptOrder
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyScript_ExeScriptOrder));
            this.exAvailableScripts = new System.Windows.Forms.CheckedListBox();
            this.exExecutionList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupExecutionOrder = new System.Windows.Forms.GroupBox();
            this.groupAvailablScripts = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // exAvailableScripts
            // 
            this.exAvailableScripts.BackColor = System.Drawing.Color.Silver;
            this.exAvailableScripts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exAvailableScripts.Font = new System.Drawing.Font("Nirmala UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exAvailableScripts.FormattingEnabled = true;
            this.exAvailableScripts.Items.AddRange(new object[] {
            "sd",
            "asd",
            "ad",
            "abas",
            "basb"});
            this.exAvailableScripts.Location = new System.Drawing.Point(12, 27);
            this.exAvailableScripts.Name = "exAvailableScripts";
            this.exAvailableScripts.Size = new System.Drawing.Size(119, 254);
            this.exAvailableScripts.TabIndex = 0;
            this.exAvailableScripts.SelectedIndexChanged += new System.EventHandler(this.ExAvailableScripts_SelectedIndexChanged);
            this.exAvailableScripts.SelectedValueChanged += new System.EventHandler(this.ExAvailableScripts_SelectedValueChanged);
            // 
            // exExecutionList
            // 
            this.exExecutionList.BackColor = System.Drawing.Color.Silver;
            this.exExecutionList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exExecutionList.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.exExecutionList.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exExecutionList.FormattingEnabled = true;
            this.exExecutionList.ItemHeight = 21;
            this.exExecutionList.Items.AddRange(new object[] {
            "Script1",
            "Script2",
            "Script3",
            "Default"});
            this.exExecutionList.Location = new System.Drawing.Point(158, 49);
            this.exExecutionList.Name = "exExecutionList";
            this.exExecutionList.Size = new System.Drawing.Size(114, 212);
            this.exExecutionList.TabIndex = 1;
            this.exExecutionList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.exExecutionList_MouseDown);
            this.exExecutionList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.exExecutionList_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(134, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 105);
            this.label1.TabIndex = 2;
            this.label1.Text = ">\r\n>\r\n>\r\n>\r\n>";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(234, 263);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 21);
            this.label3.TabIndex = 4;
            this.label3.Text = "Last";
            // 
            // groupExecutionOrder
            // 
            this.groupExecutionOrder.ForeColor = System.Drawing.Color.White;
            this.groupExecutionOrder.Location = new System.Drawing.Point(142, 27);
            this.groupExecutionOrder.Name = "groupExecutionOrder";
            this.groupExecutionOrder.Size = new System.Drawing.Size(137, 240);
            this.groupExecutionOrder.TabIndex = 5;
            this.groupExecutionOrder.TabStop = false;
            this.groupExecutionOrder.Text = "Execution Order";
            // 
            // groupAvailablScripts
            // 
            this.groupAvailablScripts.ForeColor = System.Drawing.Color.White;
            this.groupAvailablScripts.Location = new System.Drawing.Point(6, 6);
            this.groupAvailablScripts.Name = "groupAvailablScripts";
            this.groupAvailablScripts.Size = new System.Drawing.Size(137, 287);
            this.groupAvailablScripts.TabIndex = 6;
            this.groupAvailablScripts.TabStop = false;
            this.groupAvailablScripts.Text = "Available Scripts";
            // 
            // PolyScript_ExeScriptOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.ClientSize = new System.Drawing.Size(284, 311);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.exExecutionList);
            this.Controls.Add(this.exAvailableScripts);
            this.Controls.Add(this.groupExecutionOrder);
            this.Controls.Add(this.groupAvailablScripts);
            this.Font = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PolyScript_ExeScriptOrder";
            this.Text = "PolyScript_ExeScriptOrder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PolyScript_ExeScriptOrder_FormClosing);
            this.Load += new System.EventHandler(this.PolyScript_ExeScriptOrder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox exAvailableScripts;
        private System.Windows.Forms.ListBox exExecutionList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupExecutionOrder;
        private System.Windows.Forms.GroupBox groupAvailablScripts;
    }
}
