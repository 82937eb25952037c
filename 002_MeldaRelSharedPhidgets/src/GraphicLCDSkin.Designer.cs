namespace MeldaRel.SharedPhidgets
{
    partial class GraphicLCDSkin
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
            this.components = new System.ComponentModel.Container();
            this.groupBoxColorDisplay = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.panelSketching = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.checkBoxSendWhenChanged = new System.Windows.Forms.CheckBox();
            this.panelControls = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBoxDragDrop = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.expandableGroupBoxDrawing = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.buttonNewSketch = new System.Windows.Forms.Button();
            this.expandableGroupBoxDisplayText = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.expandableGroupBoxTransition = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.radioButtonTransitionRight = new System.Windows.Forms.RadioButton();
            this.radioButtonTransitionLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonTransitionNone = new System.Windows.Forms.RadioButton();
            this.expandableGroupBoxExampleImage = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.pictureBoxSend4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSend1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSend2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSend3 = new System.Windows.Forms.PictureBox();
            this.groupBoxColorDisplay.SuspendLayout();
            this.panelSketching.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelControls.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDragDrop)).BeginInit();
            this.expandableGroupBoxDrawing.SuspendLayout();
            this.expandableGroupBoxDisplayText.SuspendLayout();
            this.expandableGroupBoxTransition.SuspendLayout();
            this.expandableGroupBoxExampleImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend3)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxColorDisplay
            // 
            this.groupBoxColorDisplay.ControlParentHeight = false;
            this.groupBoxColorDisplay.Controls.Add(this.panelSketching);
            this.groupBoxColorDisplay.Controls.Add(this.panelControls);
            this.groupBoxColorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxColorDisplay.Location = new System.Drawing.Point(0, 0);
            this.groupBoxColorDisplay.Name = "groupBoxColorDisplay";
            this.groupBoxColorDisplay.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxColorDisplay.ResizeMode = false;
            this.groupBoxColorDisplay.ResizeModeParent = false;
            this.groupBoxColorDisplay.SetContextMenu = null;
            this.groupBoxColorDisplay.Size = new System.Drawing.Size(437, 293);
            this.groupBoxColorDisplay.TabIndex = 0;
            this.groupBoxColorDisplay.TabStop = false;
            this.groupBoxColorDisplay.Text = "Graphic LCD - Not Attached";
            this.groupBoxColorDisplay.UseCollapseMode = true;
            this.groupBoxColorDisplay.UseMenuMode = false;
            this.groupBoxColorDisplay.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxColorDisplay_CollapseBoxClickedEvent);
            // 
            // panelSketching
            // 
            this.panelSketching.Controls.Add(this.buttonClose);
            this.panelSketching.Controls.Add(this.button1);
            this.panelSketching.Controls.Add(this.buttonClear);
            this.panelSketching.Controls.Add(this.pictureBox);
            this.panelSketching.Controls.Add(this.checkBoxSendWhenChanged);
            this.panelSketching.Enabled = false;
            this.panelSketching.Location = new System.Drawing.Point(44, 19);
            this.panelSketching.Name = "panelSketching";
            this.panelSketching.Size = new System.Drawing.Size(256, 197);
            this.panelSketching.TabIndex = 28;
            this.panelSketching.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.Close;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(6, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(58, 23);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(175, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Send";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(70, 6);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(52, 23);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBox.Location = new System.Drawing.Point(6, 35);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(244, 156);
            this.pictureBox.TabIndex = 5;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // checkBoxSendWhenChanged
            // 
            this.checkBoxSendWhenChanged.Checked = true;
            this.checkBoxSendWhenChanged.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSendWhenChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSendWhenChanged.Location = new System.Drawing.Point(128, 2);
            this.checkBoxSendWhenChanged.Name = "checkBoxSendWhenChanged";
            this.checkBoxSendWhenChanged.Size = new System.Drawing.Size(82, 33);
            this.checkBoxSendWhenChanged.TabIndex = 9;
            this.checkBoxSendWhenChanged.Text = "Send when changed";
            this.checkBoxSendWhenChanged.UseVisualStyleBackColor = true;
            this.checkBoxSendWhenChanged.Visible = false;
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.splitContainer);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControls.Enabled = false;
            this.panelControls.Location = new System.Drawing.Point(6, 19);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(425, 268);
            this.panelControls.TabIndex = 27;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.panelImage);
            this.splitContainer.Panel1.Resize += new System.EventHandler(this.splitContainer_Panel1_Resize);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.Gray;
            this.splitContainer.Panel2.Controls.Add(this.expandableGroupBoxDrawing);
            this.splitContainer.Panel2.Controls.Add(this.expandableGroupBoxDisplayText);
            this.splitContainer.Panel2.Controls.Add(this.expandableGroupBoxTransition);
            this.splitContainer.Panel2.Controls.Add(this.expandableGroupBoxExampleImage);
            this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.splitContainer.Size = new System.Drawing.Size(425, 268);
            this.splitContainer.SplitterDistance = 189;
            this.splitContainer.TabIndex = 31;
            // 
            // panelImage
            // 
            this.panelImage.AllowDrop = true;
            this.panelImage.BackColor = System.Drawing.Color.Gray;
            this.panelImage.Controls.Add(this.pictureBoxDragDrop);
            this.panelImage.Controls.Add(this.label3);
            this.panelImage.Location = new System.Drawing.Point(0, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(189, 142);
            this.panelImage.TabIndex = 19;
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
            this.pictureBoxDragDrop.Size = new System.Drawing.Size(182, 119);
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
            // expandableGroupBoxDrawing
            // 
            this.expandableGroupBoxDrawing.BackColor = System.Drawing.SystemColors.Control;
            this.expandableGroupBoxDrawing.ControlParentHeight = false;
            this.expandableGroupBoxDrawing.Controls.Add(this.buttonNewSketch);
            this.expandableGroupBoxDrawing.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableGroupBoxDrawing.Location = new System.Drawing.Point(5, 209);
            this.expandableGroupBoxDrawing.Name = "expandableGroupBoxDrawing";
            this.expandableGroupBoxDrawing.ResizeMode = false;
            this.expandableGroupBoxDrawing.ResizeModeParent = false;
            this.expandableGroupBoxDrawing.SetContextMenu = null;
            this.expandableGroupBoxDrawing.Size = new System.Drawing.Size(222, 55);
            this.expandableGroupBoxDrawing.TabIndex = 30;
            this.expandableGroupBoxDrawing.TabStop = false;
            this.expandableGroupBoxDrawing.Text = "Sketching";
            this.expandableGroupBoxDrawing.UseCollapseMode = true;
            this.expandableGroupBoxDrawing.UseMenuMode = false;
            // 
            // buttonNewSketch
            // 
            this.buttonNewSketch.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewSketch.Location = new System.Drawing.Point(12, 24);
            this.buttonNewSketch.Name = "buttonNewSketch";
            this.buttonNewSketch.Size = new System.Drawing.Size(115, 20);
            this.buttonNewSketch.TabIndex = 26;
            this.buttonNewSketch.Text = "Sketch messages...";
            this.buttonNewSketch.UseVisualStyleBackColor = true;
            this.buttonNewSketch.Click += new System.EventHandler(this.buttonNewSketch_Click);
            // 
            // expandableGroupBoxDisplayText
            // 
            this.expandableGroupBoxDisplayText.BackColor = System.Drawing.SystemColors.Control;
            this.expandableGroupBoxDisplayText.ControlParentHeight = false;
            this.expandableGroupBoxDisplayText.Controls.Add(this.textBoxMessage);
            this.expandableGroupBoxDisplayText.Controls.Add(this.buttonSend);
            this.expandableGroupBoxDisplayText.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableGroupBoxDisplayText.Location = new System.Drawing.Point(5, 154);
            this.expandableGroupBoxDisplayText.Name = "expandableGroupBoxDisplayText";
            this.expandableGroupBoxDisplayText.ResizeMode = false;
            this.expandableGroupBoxDisplayText.ResizeModeParent = false;
            this.expandableGroupBoxDisplayText.SetContextMenu = null;
            this.expandableGroupBoxDisplayText.Size = new System.Drawing.Size(222, 55);
            this.expandableGroupBoxDisplayText.TabIndex = 28;
            this.expandableGroupBoxDisplayText.TabStop = false;
            this.expandableGroupBoxDisplayText.Text = "Display Text";
            this.expandableGroupBoxDisplayText.UseCollapseMode = true;
            this.expandableGroupBoxDisplayText.UseMenuMode = false;
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMessage.Location = new System.Drawing.Point(12, 23);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(151, 20);
            this.textBoxMessage.TabIndex = 25;
            this.textBoxMessage.TextChanged += new System.EventHandler(this.textBoxMessage_TextChanged);
            this.textBoxMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMessage_KeyDown);
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSend.Location = new System.Drawing.Point(169, 23);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(47, 20);
            this.buttonSend.TabIndex = 26;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // expandableGroupBoxTransition
            // 
            this.expandableGroupBoxTransition.BackColor = System.Drawing.SystemColors.Control;
            this.expandableGroupBoxTransition.ControlParentHeight = false;
            this.expandableGroupBoxTransition.Controls.Add(this.radioButtonTransitionRight);
            this.expandableGroupBoxTransition.Controls.Add(this.radioButtonTransitionLeft);
            this.expandableGroupBoxTransition.Controls.Add(this.radioButtonTransitionNone);
            this.expandableGroupBoxTransition.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableGroupBoxTransition.Location = new System.Drawing.Point(5, 74);
            this.expandableGroupBoxTransition.Name = "expandableGroupBoxTransition";
            this.expandableGroupBoxTransition.ResizeMode = false;
            this.expandableGroupBoxTransition.ResizeModeParent = false;
            this.expandableGroupBoxTransition.SetContextMenu = null;
            this.expandableGroupBoxTransition.Size = new System.Drawing.Size(222, 80);
            this.expandableGroupBoxTransition.TabIndex = 29;
            this.expandableGroupBoxTransition.TabStop = false;
            this.expandableGroupBoxTransition.Text = "Transition Effect";
            this.expandableGroupBoxTransition.UseCollapseMode = true;
            this.expandableGroupBoxTransition.UseMenuMode = false;
            // 
            // radioButtonTransitionRight
            // 
            this.radioButtonTransitionRight.AutoSize = true;
            this.radioButtonTransitionRight.Location = new System.Drawing.Point(19, 53);
            this.radioButtonTransitionRight.Name = "radioButtonTransitionRight";
            this.radioButtonTransitionRight.Size = new System.Drawing.Size(165, 17);
            this.radioButtonTransitionRight.TabIndex = 7;
            this.radioButtonTransitionRight.Text = "Slide image from the right side";
            this.radioButtonTransitionRight.UseVisualStyleBackColor = true;
            this.radioButtonTransitionRight.CheckedChanged += new System.EventHandler(this.transition_CheckedChanged);
            // 
            // radioButtonTransitionLeft
            // 
            this.radioButtonTransitionLeft.AutoSize = true;
            this.radioButtonTransitionLeft.Location = new System.Drawing.Point(19, 37);
            this.radioButtonTransitionLeft.Name = "radioButtonTransitionLeft";
            this.radioButtonTransitionLeft.Size = new System.Drawing.Size(159, 17);
            this.radioButtonTransitionLeft.TabIndex = 6;
            this.radioButtonTransitionLeft.Text = "Slide image from the left side";
            this.radioButtonTransitionLeft.UseVisualStyleBackColor = true;
            this.radioButtonTransitionLeft.CheckedChanged += new System.EventHandler(this.transition_CheckedChanged);
            // 
            // radioButtonTransitionNone
            // 
            this.radioButtonTransitionNone.AutoSize = true;
            this.radioButtonTransitionNone.Checked = true;
            this.radioButtonTransitionNone.Location = new System.Drawing.Point(19, 21);
            this.radioButtonTransitionNone.Name = "radioButtonTransitionNone";
            this.radioButtonTransitionNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonTransitionNone.TabIndex = 5;
            this.radioButtonTransitionNone.TabStop = true;
            this.radioButtonTransitionNone.Text = "None";
            this.radioButtonTransitionNone.UseVisualStyleBackColor = true;
            this.radioButtonTransitionNone.CheckedChanged += new System.EventHandler(this.transition_CheckedChanged);
            // 
            // expandableGroupBoxExampleImage
            // 
            this.expandableGroupBoxExampleImage.BackColor = System.Drawing.SystemColors.Control;
            this.expandableGroupBoxExampleImage.ControlParentHeight = false;
            this.expandableGroupBoxExampleImage.Controls.Add(this.pictureBoxSend4);
            this.expandableGroupBoxExampleImage.Controls.Add(this.pictureBoxSend1);
            this.expandableGroupBoxExampleImage.Controls.Add(this.pictureBoxSend2);
            this.expandableGroupBoxExampleImage.Controls.Add(this.pictureBoxSend3);
            this.expandableGroupBoxExampleImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandableGroupBoxExampleImage.Location = new System.Drawing.Point(5, 5);
            this.expandableGroupBoxExampleImage.Name = "expandableGroupBoxExampleImage";
            this.expandableGroupBoxExampleImage.ResizeMode = false;
            this.expandableGroupBoxExampleImage.ResizeModeParent = false;
            this.expandableGroupBoxExampleImage.SetContextMenu = null;
            this.expandableGroupBoxExampleImage.Size = new System.Drawing.Size(222, 69);
            this.expandableGroupBoxExampleImage.TabIndex = 27;
            this.expandableGroupBoxExampleImage.TabStop = false;
            this.expandableGroupBoxExampleImage.Text = "Example Images";
            this.expandableGroupBoxExampleImage.UseCollapseMode = true;
            this.expandableGroupBoxExampleImage.UseMenuMode = false;
            // 
            // pictureBoxSend4
            // 
            this.pictureBoxSend4.BackColor = System.Drawing.Color.Black;
            this.pictureBoxSend4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxSend4.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.MeldaRel1;
            this.pictureBoxSend4.Location = new System.Drawing.Point(148, 23);
            this.pictureBoxSend4.Name = "pictureBoxSend4";
            this.pictureBoxSend4.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxSend4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSend4.TabIndex = 25;
            this.pictureBoxSend4.TabStop = false;
            this.pictureBoxSend4.Click += new System.EventHandler(this.pictureBoxSend4_Click);
            // 
            // pictureBoxSend1
            // 
            this.pictureBoxSend1.BackColor = System.Drawing.Color.Black;
            this.pictureBoxSend1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxSend1.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.Black;
            this.pictureBoxSend1.Location = new System.Drawing.Point(10, 23);
            this.pictureBoxSend1.Name = "pictureBoxSend1";
            this.pictureBoxSend1.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxSend1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSend1.TabIndex = 21;
            this.pictureBoxSend1.TabStop = false;
            this.pictureBoxSend1.Click += new System.EventHandler(this.pictureBoxSend1_Click);
            // 
            // pictureBoxSend2
            // 
            this.pictureBoxSend2.BackColor = System.Drawing.Color.Black;
            this.pictureBoxSend2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxSend2.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.CML;
            this.pictureBoxSend2.Location = new System.Drawing.Point(56, 23);
            this.pictureBoxSend2.Name = "pictureBoxSend2";
            this.pictureBoxSend2.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxSend2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSend2.TabIndex = 22;
            this.pictureBoxSend2.TabStop = false;
            this.pictureBoxSend2.Click += new System.EventHandler(this.pictureBoxSend2_Click);
            // 
            // pictureBoxSend3
            // 
            this.pictureBoxSend3.BackColor = System.Drawing.Color.Black;
            this.pictureBoxSend3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxSend3.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.Project;
            this.pictureBoxSend3.Location = new System.Drawing.Point(102, 23);
            this.pictureBoxSend3.Name = "pictureBoxSend3";
            this.pictureBoxSend3.Size = new System.Drawing.Size(40, 30);
            this.pictureBoxSend3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSend3.TabIndex = 24;
            this.pictureBoxSend3.TabStop = false;
            this.pictureBoxSend3.Click += new System.EventHandler(this.pictureBoxSend3_Click);
            // 
            // GraphicLCDSkin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxColorDisplay);
            this.Name = "GraphicLCDSkin";
            this.Size = new System.Drawing.Size(437, 293);
            this.groupBoxColorDisplay.ResumeLayout(false);
            this.panelSketching.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelControls.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDragDrop)).EndInit();
            this.expandableGroupBoxDrawing.ResumeLayout(false);
            this.expandableGroupBoxDisplayText.ResumeLayout(false);
            this.expandableGroupBoxDisplayText.PerformLayout();
            this.expandableGroupBoxTransition.ResumeLayout(false);
            this.expandableGroupBoxTransition.PerformLayout();
            this.expandableGroupBoxExampleImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxColorDisplay;
        private System.Windows.Forms.PictureBox pictureBoxSend1;
        private System.Windows.Forms.PictureBox pictureBoxSend2;
        private System.Windows.Forms.PictureBox pictureBoxSend3;
        private System.Windows.Forms.RadioButton radioButtonTransitionRight;
        private System.Windows.Forms.RadioButton radioButtonTransitionLeft;
        private System.Windows.Forms.RadioButton radioButtonTransitionNone;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBoxDragDrop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Panel panelControls;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBoxTransition;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBoxDisplayText;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBoxExampleImage;
        private System.Windows.Forms.SplitContainer splitContainer;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBoxDrawing;
        private System.Windows.Forms.Button buttonNewSketch;
        private System.Windows.Forms.PictureBox pictureBoxSend4;
        private System.Windows.Forms.Panel panelSketching;
        private System.Windows.Forms.CheckBox checkBoxSendWhenChanged;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.PictureBox pictureBox;
    }
}
