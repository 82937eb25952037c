namespace MeldaRel.SharedPhidgets.Utilities
{
    partial class EditObject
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
            this.groupBoxDataType = new System.Windows.Forms.GroupBox();
            this.radioButtonDouble = new System.Windows.Forms.RadioButton();
            this.radioButtonInteger = new System.Windows.Forms.RadioButton();
            this.radioButtonBoolean = new System.Windows.Forms.RadioButton();
            this.radioButtonString = new System.Windows.Forms.RadioButton();
            this.radioButtonBitmap = new System.Windows.Forms.RadioButton();
            this.panel = new System.Windows.Forms.Panel();
            this.groupBoxEmpty = new System.Windows.Forms.GroupBox();
            this.groupBoxDouble = new System.Windows.Forms.GroupBox();
            this.textBoxDouble = new System.Windows.Forms.TextBox();
            this.groupBoxBitmap = new System.Windows.Forms.GroupBox();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBoxDragDrop = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxInteger = new System.Windows.Forms.GroupBox();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBoxString = new System.Windows.Forms.GroupBox();
            this.textBoxString = new System.Windows.Forms.TextBox();
            this.groupBoxBoolean = new System.Windows.Forms.GroupBox();
            this.checkBoxBoolean = new System.Windows.Forms.CheckBox();
            this.groupBoxDataType.SuspendLayout();
            this.panel.SuspendLayout();
            this.groupBoxDouble.SuspendLayout();
            this.groupBoxBitmap.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDragDrop)).BeginInit();
            this.groupBoxInteger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.groupBoxString.SuspendLayout();
            this.groupBoxBoolean.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDataType
            // 
            this.groupBoxDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxDataType.Controls.Add(this.radioButtonDouble);
            this.groupBoxDataType.Controls.Add(this.radioButtonInteger);
            this.groupBoxDataType.Controls.Add(this.radioButtonBoolean);
            this.groupBoxDataType.Controls.Add(this.radioButtonString);
            this.groupBoxDataType.Controls.Add(this.radioButtonBitmap);
            this.groupBoxDataType.Location = new System.Drawing.Point(3, 0);
            this.groupBoxDataType.Name = "groupBoxDataType";
            this.groupBoxDataType.Size = new System.Drawing.Size(127, 135);
            this.groupBoxDataType.TabIndex = 0;
            this.groupBoxDataType.TabStop = false;
            this.groupBoxDataType.Text = "DataType";
            this.groupBoxDataType.Enter += new System.EventHandler(this.groupBoxDataType_Enter);
            // 
            // radioButtonDouble
            // 
            this.radioButtonDouble.AutoSize = true;
            this.radioButtonDouble.Location = new System.Drawing.Point(12, 93);
            this.radioButtonDouble.Name = "radioButtonDouble";
            this.radioButtonDouble.Size = new System.Drawing.Size(106, 17);
            this.radioButtonDouble.TabIndex = 5;
            this.radioButtonDouble.TabStop = true;
            this.radioButtonDouble.Text = "Double (Decimal)";
            this.radioButtonDouble.UseVisualStyleBackColor = true;
            this.radioButtonDouble.CheckedChanged += new System.EventHandler(this.DataTypeSelectionChanges);
            // 
            // radioButtonInteger
            // 
            this.radioButtonInteger.AutoSize = true;
            this.radioButtonInteger.Location = new System.Drawing.Point(12, 75);
            this.radioButtonInteger.Name = "radioButtonInteger";
            this.radioButtonInteger.Size = new System.Drawing.Size(106, 17);
            this.radioButtonInteger.TabIndex = 4;
            this.radioButtonInteger.TabStop = true;
            this.radioButtonInteger.Text = "Integer (Numeric)";
            this.radioButtonInteger.UseVisualStyleBackColor = true;
            this.radioButtonInteger.CheckedChanged += new System.EventHandler(this.DataTypeSelectionChanges);
            // 
            // radioButtonBoolean
            // 
            this.radioButtonBoolean.AutoSize = true;
            this.radioButtonBoolean.Location = new System.Drawing.Point(12, 58);
            this.radioButtonBoolean.Name = "radioButtonBoolean";
            this.radioButtonBoolean.Size = new System.Drawing.Size(64, 17);
            this.radioButtonBoolean.TabIndex = 3;
            this.radioButtonBoolean.TabStop = true;
            this.radioButtonBoolean.Text = "Boolean";
            this.radioButtonBoolean.UseVisualStyleBackColor = true;
            this.radioButtonBoolean.CheckedChanged += new System.EventHandler(this.DataTypeSelectionChanges);
            // 
            // radioButtonString
            // 
            this.radioButtonString.AutoSize = true;
            this.radioButtonString.Location = new System.Drawing.Point(12, 41);
            this.radioButtonString.Name = "radioButtonString";
            this.radioButtonString.Size = new System.Drawing.Size(52, 17);
            this.radioButtonString.TabIndex = 2;
            this.radioButtonString.TabStop = true;
            this.radioButtonString.Text = "String";
            this.radioButtonString.UseVisualStyleBackColor = true;
            this.radioButtonString.CheckedChanged += new System.EventHandler(this.DataTypeSelectionChanges);
            // 
            // radioButtonBitmap
            // 
            this.radioButtonBitmap.AutoSize = true;
            this.radioButtonBitmap.Location = new System.Drawing.Point(12, 24);
            this.radioButtonBitmap.Name = "radioButtonBitmap";
            this.radioButtonBitmap.Size = new System.Drawing.Size(57, 17);
            this.radioButtonBitmap.TabIndex = 1;
            this.radioButtonBitmap.TabStop = true;
            this.radioButtonBitmap.Text = "Bitmap";
            this.radioButtonBitmap.UseVisualStyleBackColor = true;
            this.radioButtonBitmap.CheckedChanged += new System.EventHandler(this.DataTypeSelectionChanges);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.groupBoxEmpty);
            this.panel.Controls.Add(this.groupBoxDouble);
            this.panel.Controls.Add(this.groupBoxBitmap);
            this.panel.Controls.Add(this.groupBoxInteger);
            this.panel.Controls.Add(this.groupBoxString);
            this.panel.Controls.Add(this.groupBoxBoolean);
            this.panel.Location = new System.Drawing.Point(136, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(197, 135);
            this.panel.TabIndex = 1;
            // 
            // groupBoxEmpty
            // 
            this.groupBoxEmpty.Location = new System.Drawing.Point(63, 87);
            this.groupBoxEmpty.Name = "groupBoxEmpty";
            this.groupBoxEmpty.Size = new System.Drawing.Size(44, 57);
            this.groupBoxEmpty.TabIndex = 6;
            this.groupBoxEmpty.TabStop = false;
            // 
            // groupBoxDouble
            // 
            this.groupBoxDouble.Controls.Add(this.textBoxDouble);
            this.groupBoxDouble.Location = new System.Drawing.Point(3, 87);
            this.groupBoxDouble.Name = "groupBoxDouble";
            this.groupBoxDouble.Size = new System.Drawing.Size(59, 74);
            this.groupBoxDouble.TabIndex = 5;
            this.groupBoxDouble.TabStop = false;
            this.groupBoxDouble.Text = "Double";
            this.groupBoxDouble.Visible = false;
            // 
            // textBoxDouble
            // 
            this.textBoxDouble.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDouble.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDouble.Location = new System.Drawing.Point(11, 26);
            this.textBoxDouble.Name = "textBoxDouble";
            this.textBoxDouble.Size = new System.Drawing.Size(37, 22);
            this.textBoxDouble.TabIndex = 0;
            this.textBoxDouble.Text = "0.0";
            // 
            // groupBoxBitmap
            // 
            this.groupBoxBitmap.Controls.Add(this.panelImage);
            this.groupBoxBitmap.Location = new System.Drawing.Point(108, 87);
            this.groupBoxBitmap.Name = "groupBoxBitmap";
            this.groupBoxBitmap.Size = new System.Drawing.Size(88, 72);
            this.groupBoxBitmap.TabIndex = 4;
            this.groupBoxBitmap.TabStop = false;
            this.groupBoxBitmap.Text = "Bitmap";
            this.groupBoxBitmap.Visible = false;
            // 
            // panelImage
            // 
            this.panelImage.AllowDrop = true;
            this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImage.BackColor = System.Drawing.Color.Gray;
            this.panelImage.Controls.Add(this.pictureBoxDragDrop);
            this.panelImage.Controls.Add(this.label3);
            this.panelImage.Location = new System.Drawing.Point(6, 19);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(75, 47);
            this.panelImage.TabIndex = 20;
            this.panelImage.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureBoxDragDrop_DragOver);
            this.panelImage.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBoxDragDrop_DragDrop);
            // 
            // pictureBoxDragDrop
            // 
            this.pictureBoxDragDrop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDragDrop.BackColor = System.Drawing.Color.White;
            this.pictureBoxDragDrop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxDragDrop.Location = new System.Drawing.Point(3, 19);
            this.pictureBoxDragDrop.Name = "pictureBoxDragDrop";
            this.pictureBoxDragDrop.Size = new System.Drawing.Size(68, 24);
            this.pictureBoxDragDrop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDragDrop.TabIndex = 11;
            this.pictureBoxDragDrop.TabStop = false;
            this.pictureBoxDragDrop.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureBoxDragDrop_DragOver);
            this.pictureBoxDragDrop.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBoxDragDrop_DragDrop);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "Current Image (and drag&&drop panel):";
            // 
            // groupBoxInteger
            // 
            this.groupBoxInteger.Controls.Add(this.numericUpDown);
            this.groupBoxInteger.Location = new System.Drawing.Point(118, 3);
            this.groupBoxInteger.Name = "groupBoxInteger";
            this.groupBoxInteger.Size = new System.Drawing.Size(77, 55);
            this.groupBoxInteger.TabIndex = 2;
            this.groupBoxInteger.TabStop = false;
            this.groupBoxInteger.Text = "Integer";
            this.groupBoxInteger.Visible = false;
            // 
            // numericUpDown
            // 
            this.numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown.Location = new System.Drawing.Point(6, 26);
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(64, 29);
            this.numericUpDown.TabIndex = 1;
            // 
            // groupBoxString
            // 
            this.groupBoxString.Controls.Add(this.textBoxString);
            this.groupBoxString.Location = new System.Drawing.Point(62, 3);
            this.groupBoxString.Name = "groupBoxString";
            this.groupBoxString.Size = new System.Drawing.Size(56, 55);
            this.groupBoxString.TabIndex = 1;
            this.groupBoxString.TabStop = false;
            this.groupBoxString.Text = "String";
            this.groupBoxString.Visible = false;
            // 
            // textBoxString
            // 
            this.textBoxString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxString.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxString.Location = new System.Drawing.Point(11, 26);
            this.textBoxString.Name = "textBoxString";
            this.textBoxString.Size = new System.Drawing.Size(34, 22);
            this.textBoxString.TabIndex = 0;
            // 
            // groupBoxBoolean
            // 
            this.groupBoxBoolean.Controls.Add(this.checkBoxBoolean);
            this.groupBoxBoolean.Location = new System.Drawing.Point(3, 3);
            this.groupBoxBoolean.Name = "groupBoxBoolean";
            this.groupBoxBoolean.Size = new System.Drawing.Size(59, 72);
            this.groupBoxBoolean.TabIndex = 0;
            this.groupBoxBoolean.TabStop = false;
            this.groupBoxBoolean.Text = "Boolean";
            this.groupBoxBoolean.Visible = false;
            // 
            // checkBoxBoolean
            // 
            this.checkBoxBoolean.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxBoolean.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxBoolean.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxBoolean.Location = new System.Drawing.Point(8, 30);
            this.checkBoxBoolean.Name = "checkBoxBoolean";
            this.checkBoxBoolean.Size = new System.Drawing.Size(44, 36);
            this.checkBoxBoolean.TabIndex = 0;
            this.checkBoxBoolean.Text = "False";
            this.checkBoxBoolean.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxBoolean.UseVisualStyleBackColor = true;
            this.checkBoxBoolean.CheckedChanged += new System.EventHandler(this.checkBoxBoolean_CheckedChanged);
            // 
            // EditObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.groupBoxDataType);
            this.Name = "EditObject";
            this.Size = new System.Drawing.Size(337, 138);
            this.groupBoxDataType.ResumeLayout(false);
            this.groupBoxDataType.PerformLayout();
            this.panel.ResumeLayout(false);
            this.groupBoxDouble.ResumeLayout(false);
            this.groupBoxDouble.PerformLayout();
            this.groupBoxBitmap.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDragDrop)).EndInit();
            this.groupBoxInteger.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.groupBoxString.ResumeLayout(false);
            this.groupBoxString.PerformLayout();
            this.groupBoxBoolean.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDataType;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox groupBoxBoolean;
        private System.Windows.Forms.CheckBox checkBoxBoolean;
        private System.Windows.Forms.RadioButton radioButtonInteger;
        private System.Windows.Forms.RadioButton radioButtonBoolean;
        private System.Windows.Forms.RadioButton radioButtonString;
        private System.Windows.Forms.RadioButton radioButtonBitmap;
        private System.Windows.Forms.RadioButton radioButtonDouble;
        private System.Windows.Forms.GroupBox groupBoxInteger;
        private System.Windows.Forms.GroupBox groupBoxString;
        private System.Windows.Forms.TextBox textBoxString;
        private System.Windows.Forms.NumericUpDown numericUpDown;
        private System.Windows.Forms.GroupBox groupBoxDouble;
        private System.Windows.Forms.TextBox textBoxDouble;
        private System.Windows.Forms.GroupBox groupBoxBitmap;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBoxDragDrop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBoxEmpty;
    }
}
