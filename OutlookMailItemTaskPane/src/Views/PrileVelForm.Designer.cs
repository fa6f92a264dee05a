namespace OutlookMailItemTaskPane.Views
{
    partial class PrileVelForm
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
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.borderGroupBox = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.labelVisitTypes = new System.Windows.Forms.Label();
            this.comboBoxVisitTypes = new System.Windows.Forms.ComboBox();
            this.groupBoxRounded = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.labelParticipants = new System.Windows.Forms.Label();
            this.listBoxParticipants = new System.Windows.Forms.ListBox();
            this.groupboxLocation = new System.Windows.Forms.GroupBox();
            this.comboBoxRoom = new System.Windows.Forms.ComboBox();
            this.comboBoxBuilding = new System.Windows.Forms.ComboBox();
            this.comboBoxSite = new System.Windows.Forms.ComboBox();
            this.labelRoom = new System.Windows.Forms.Label();
            this.labelBuilding = new System.Windows.Forms.Label();
            this.labelSite = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlDetails = new System.Windows.Forms.TabControl();
            this.labelSubject = new System.Windows.Forms.Label();
            this.labelDetails = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new VIBlend.WinForms.Controls.vButton();
            this.buttonApply = new VIBlend.WinForms.Controls.vButton();
            this.labelVisitDetails = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.visitorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.localContactBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.groupBoxRounded.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupboxLocation.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visitorsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localContactBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.borderGroupBox.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.borderGroupBox.BackgroundColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(246)))));
            this.borderGroupBox.BackgroundGradientMode = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxGradientMode.None;
            this.borderGroupBox.BorderColor = System.Drawing.Color.Gray;
            this.borderGroupBox.BorderWidth = 1F;
            this.borderGroupBox.Caption = "";
            this.borderGroupBox.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.borderGroupBox.CaptionHeight = 25;
            this.borderGroupBox.CaptionPadding = new System.Windows.Forms.Padding(20);
            this.borderGroupBox.CaptionVisible = false;
            this.borderGroupBox.Controls.Add(this.labelVisitTypes);
            this.borderGroupBox.Controls.Add(this.comboBoxVisitTypes);
            this.borderGroupBox.Controls.Add(this.groupBoxRounded);
            this.borderGroupBox.Controls.Add(this.pictureBox1);
            this.borderGroupBox.Controls.Add(this.buttonCancel);
            this.borderGroupBox.Controls.Add(this.buttonApply);
            this.borderGroupBox.Controls.Add(this.labelVisitDetails);
            this.borderGroupBox.CornerRadius = 5;
            this.borderGroupBox.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.borderGroupBox.DropShadowThickness = 3;
            this.borderGroupBox.DropShadowVisible = false;
            this.borderGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.borderGroupBox.Location = new System.Drawing.Point(3, 3);
            this.borderGroupBox.MinimumSize = new System.Drawing.Size(10, 10);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(1220, 713);
            this.borderGroupBox.TabIndex = 26;
            this.borderGroupBox.TabStop = false;
            // 
            // labelVisitTypes
            // 
            this.labelVisitTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVisitTypes.AutoSize = true;
            this.labelVisitTypes.BackColor = System.Drawing.Color.Transparent;
            this.labelVisitTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVisitTypes.Location = new System.Drawing.Point(625, 17);
            this.labelVisitTypes.Name = "labelVisitTypes";
            this.labelVisitTypes.Size = new System.Drawing.Size(80, 17);
            this.labelVisitTypes.TabIndex = 28;
            this.labelVisitTypes.Text = "Visit Type";
            this.labelVisitTypes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxVisitTypes
            // 
            this.comboBoxVisitTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVisitTypes.BackColor = System.Drawing.Color.White;
            this.comboBoxVisitTypes.FormattingEnabled = true;
            this.comboBoxVisitTypes.Location = new System.Drawing.Point(711, 16);
            this.comboBoxVisitTypes.Name = "comboBoxVisitTypes";
            this.comboBoxVisitTypes.Size = new System.Drawing.Size(449, 21);
            this.comboBoxVisitTypes.TabIndex = 27;
            this.comboBoxVisitTypes.SelectedIndexChanged += new System.EventHandler(this.ComboBoxVisitTypes_SelectedIndexChanged);
            // 
            // groupBoxRounded
            // 
            this.groupBoxRounded.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRounded.BackgroundColor = System.Drawing.Color.White;
            this.groupBoxRounded.BackgroundColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(246)))));
            this.groupBoxRounded.BackgroundGradientMode = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxGradientMode.None;
            this.groupBoxRounded.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxRounded.BorderWidth = 1F;
            this.groupBoxRounded.Caption = "";
            this.groupBoxRounded.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.groupBoxRounded.CaptionHeight = 25;
            this.groupBoxRounded.CaptionPadding = new System.Windows.Forms.Padding(20);
            this.groupBoxRounded.CaptionVisible = false;
            this.groupBoxRounded.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxRounded.CornerRadius = 5;
            this.groupBoxRounded.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.groupBoxRounded.DropShadowThickness = 3;
            this.groupBoxRounded.DropShadowVisible = false;
            this.groupBoxRounded.Location = new System.Drawing.Point(20, 49);
            this.groupBoxRounded.MinimumSize = new System.Drawing.Size(10, 10);
            this.groupBoxRounded.Name = "groupBoxRounded";
            this.groupBoxRounded.Size = new System.Drawing.Size(1181, 613);
            this.groupBoxRounded.TabIndex = 25;
            this.groupBoxRounded.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.Controls.Add(this.panelLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelRight, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1169, 589);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.White;
            this.panelLeft.Controls.Add(this.labelParticipants);
            this.panelLeft.Controls.Add(this.listBoxParticipants);
            this.panelLeft.Controls.Add(this.groupboxLocation);
            this.panelLeft.Controls.Add(this.labelLocation);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(3, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(344, 465);
            this.panelLeft.TabIndex = 0;
            // 
            // labelParticipants
            // 
            this.labelParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParticipants.BackColor = System.Drawing.Color.Transparent;
            this.labelParticipants.CausesValidation = false;
            this.labelParticipants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParticipants.Location = new System.Drawing.Point(3, 9);
            this.labelParticipants.Name = "labelParticipants";
            this.labelParticipants.Size = new System.Drawing.Size(301, 13);
            this.labelParticipants.TabIndex = 15;
            this.labelParticipants.Text = "External participant(s) you have invited";
            // 
            // listBoxParticipants
            // 
            this.listBoxParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxParticipants.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxParticipants.FormattingEnabled = true;
            this.listBoxParticipants.IntegralHeight = false;
            this.listBoxParticipants.ItemHeight = 37;
            this.listBoxParticipants.Location = new System.Drawing.Point(6, 25);
            this.listBoxParticipants.Name = "listBoxParticipants";
            this.listBoxParticipants.Size = new System.Drawing.Size(335, 239);
            this.listBoxParticipants.TabIndex = 19;
            this.listBoxParticipants.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBoxParticipants_DrawItem);
            this.listBoxParticipants.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ListBoxParticipants_MeasureItem);
            // 
            // groupboxLocation
            // 
            this.groupboxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupboxLocation.BackColor = System.Drawing.Color.Transparent;
            this.groupboxLocation.Controls.Add(this.comboBoxRoom);
            this.groupboxLocation.Controls.Add(this.comboBoxBuilding);
            this.groupboxLocation.Controls.Add(this.comboBoxSite);
            this.groupboxLocation.Controls.Add(this.labelRoom);
            this.groupboxLocation.Controls.Add(this.labelBuilding);
            this.groupboxLocation.Controls.Add(this.labelSite);
            this.groupboxLocation.Location = new System.Drawing.Point(6, 300);
            this.groupboxLocation.Name = "groupboxLocation";
            this.groupboxLocation.Size = new System.Drawing.Size(335, 139);
            this.groupboxLocation.TabIndex = 11;
            this.groupboxLocation.TabStop = false;
            // 
            // comboBoxRoom
            // 
            this.comboBoxRoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRoom.FormattingEnabled = true;
            this.comboBoxRoom.Location = new System.Drawing.Point(106, 100);
            this.comboBoxRoom.Name = "comboBoxRoom";
            this.comboBoxRoom.Size = new System.Drawing.Size(197, 21);
            this.comboBoxRoom.TabIndex = 5;
            // 
            // comboBoxBuilding
            // 
            this.comboBoxBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxBuilding.FormattingEnabled = true;
            this.comboBoxBuilding.Location = new System.Drawing.Point(106, 67);
            this.comboBoxBuilding.Name = "comboBoxBuilding";
            this.comboBoxBuilding.Size = new System.Drawing.Size(197, 21);
            this.comboBoxBuilding.TabIndex = 4;
            this.comboBoxBuilding.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBuilding_SelectedIndexChanged);
            // 
            // comboBoxSite
            // 
            this.comboBoxSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSite.FormattingEnabled = true;
            this.comboBoxSite.Location = new System.Drawing.Point(106, 32);
            this.comboBoxSite.Name = "comboBoxSite";
            this.comboBoxSite.Size = new System.Drawing.Size(197, 21);
            this.comboBoxSite.TabIndex = 3;
            this.comboBoxSite.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSite_SelectedIndexChanged);
            // 
            // labelRoom
            // 
            this.labelRoom.BackColor = System.Drawing.Color.Transparent;
            this.labelRoom.Location = new System.Drawing.Point(6, 102);
            this.labelRoom.Name = "labelRoom";
            this.labelRoom.Size = new System.Drawing.Size(94, 13);
            this.labelRoom.TabIndex = 2;
            this.labelRoom.Text = "Room";
            // 
            // labelBuilding
            // 
            this.labelBuilding.BackColor = System.Drawing.Color.Transparent;
            this.labelBuilding.Location = new System.Drawing.Point(6, 68);
            this.labelBuilding.Name = "labelBuilding";
            this.labelBuilding.Size = new System.Drawing.Size(94, 13);
            this.labelBuilding.TabIndex = 1;
            this.labelBuilding.Text = "Building";
            // 
            // labelSite
            // 
            this.labelSite.BackColor = System.Drawing.Color.Transparent;
            this.labelSite.Location = new System.Drawing.Point(6, 34);
            this.labelSite.Name = "labelSite";
            this.labelSite.Size = new System.Drawing.Size(94, 13);
            this.labelSite.TabIndex = 0;
            this.labelSite.Text = "Site";
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLocation.AutoSize = true;
            this.labelLocation.BackColor = System.Drawing.Color.Transparent;
            this.labelLocation.CausesValidation = false;
            this.labelLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLocation.Location = new System.Drawing.Point(2, 284);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(56, 13);
            this.labelLocation.TabIndex = 13;
            this.labelLocation.Text = "Location";
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.White;
            this.panelRight.Controls.Add(this.tableLayoutPanel2);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(353, 3);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(813, 465);
            this.panelRight.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoScroll = true;
            this.tableLayoutPanel2.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tabControlDetails, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.labelSubject, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelDetails, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.textBoxSubject, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(813, 465);
            this.tableLayoutPanel2.TabIndex = 25;
            // 
            // tabControlDetails
            // 
            this.tabControlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlDetails.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControlDetails.ItemSize = new System.Drawing.Size(58, 18);
            this.tabControlDetails.Location = new System.Drawing.Point(3, 93);
            this.tabControlDetails.Margin = new System.Windows.Forms.Padding(3, 3, 100, 3);
            this.tabControlDetails.Name = "tabControlDetails";
            this.tabControlDetails.SelectedIndex = 0;
            this.tabControlDetails.Size = new System.Drawing.Size(710, 369);
            this.tabControlDetails.TabIndex = 12;
            this.tabControlDetails.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlDetails_DrawItem);
            // 
            // labelSubject
            // 
            this.labelSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubject.BackColor = System.Drawing.Color.Transparent;
            this.labelSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubject.Location = new System.Drawing.Point(3, 0);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(807, 25);
            this.labelSubject.TabIndex = 21;
            this.labelSubject.Text = "Subject";
            this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDetails
            // 
            this.labelDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDetails.AutoSize = true;
            this.labelDetails.BackColor = System.Drawing.Color.Transparent;
            this.labelDetails.CausesValidation = false;
            this.labelDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDetails.Location = new System.Drawing.Point(3, 77);
            this.labelDetails.Name = "labelDetails";
            this.labelDetails.Size = new System.Drawing.Size(807, 13);
            this.labelDetails.TabIndex = 14;
            this.labelDetails.Text = "Set the details of this visit";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSubject.BackColor = System.Drawing.Color.White;
            this.textBoxSubject.Location = new System.Drawing.Point(3, 28);
            this.textBoxSubject.Margin = new System.Windows.Forms.Padding(3, 3, 50, 3);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(760, 20);
            this.textBoxSubject.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.panelBottom, 2);
            this.panelBottom.Controls.Add(this.labelInfo);
            this.panelBottom.Controls.Add(this.textBoxNotes);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(3, 474);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1163, 112);
            this.panelBottom.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(2, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(766, 13);
            this.labelInfo.TabIndex = 17;
            this.labelInfo.Text = "Notes for the reception desk";
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.AcceptsReturn = true;
            this.textBoxNotes.AcceptsTab = true;
            this.textBoxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNotes.BackColor = System.Drawing.Color.White;
            this.textBoxNotes.Location = new System.Drawing.Point(8, 18);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Size = new System.Drawing.Size(1152, 91);
            this.textBoxNotes.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::OutlookMailItemTaskPane.Properties.Resources.a03_visit_type_dis_32x32;
            this.pictureBox1.Location = new System.Drawing.Point(23, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowAnimations = true;
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(906, 682);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RoundedCornersMask = ((byte)(15));
            this.buttonCancel.RoundedCornersRadius = 5;
            this.buttonCancel.Size = new System.Drawing.Size(141, 25);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.SHINYORANGE;
            // 
            // buttonApply
            // 
            this.buttonApply.AllowAnimations = true;
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.BackColor = System.Drawing.Color.Transparent;
            this.buttonApply.Location = new System.Drawing.Point(1060, 682);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.RoundedCornersMask = ((byte)(15));
            this.buttonApply.RoundedCornersRadius = 5;
            this.buttonApply.Size = new System.Drawing.Size(141, 25);
            this.buttonApply.TabIndex = 7;
            this.buttonApply.Text = "Save";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.SHINYORANGE;
            this.buttonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // labelVisitDetails
            // 
            this.labelVisitDetails.BackColor = System.Drawing.Color.Transparent;
            this.labelVisitDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVisitDetails.Location = new System.Drawing.Point(61, 13);
            this.labelVisitDetails.Name = "labelVisitDetails";
            this.labelVisitDetails.Size = new System.Drawing.Size(406, 32);
            this.labelVisitDetails.TabIndex = 26;
            this.labelVisitDetails.Text = "Visit details";
            this.labelVisitDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoScroll = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.borderGroupBox, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1226, 719);
            this.tableLayoutPanel3.TabIndex = 27;
            // 
            // visitorsBindingSource
            // 
            this.visitorsBindingSource.DataSource = typeof(OutlookMailItemTaskPane.Models.Visitors);
            // 
            // localContactBindingSource
            // 
            this.localContactBindingSource.DataSource = typeof(OutlookMailItemTaskPane.Models.LocalContact);
            // 
            // PrileVelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(1226, 719);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Icon = global::OutlookMailItemTaskPane.Properties.Resources.app001_pVisit_client_act_hov_16x16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrileVelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.PrileVelForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrileVelForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            this.groupBoxRounded.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.groupboxLocation.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visitorsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localContactBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxParticipants;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Label labelParticipants;
        private System.Windows.Forms.Label labelDetails;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.TabControl tabControlDetails;
        private System.Windows.Forms.GroupBox groupboxLocation;
        private System.Windows.Forms.ComboBox comboBoxRoom;
        private System.Windows.Forms.ComboBox comboBoxBuilding;
        private System.Windows.Forms.ComboBox comboBoxSite;
        private System.Windows.Forms.Label labelRoom;
        private System.Windows.Forms.Label labelBuilding;
        private System.Windows.Forms.Label labelSite;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.Label labelSubject;
        private VIBlend.WinForms.Controls.vButton buttonCancel;
        private VIBlend.WinForms.Controls.vButton buttonApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelVisitDetails;
        private RoundedGroupBox groupBoxRounded;
        private RoundedGroupBox borderGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ComboBox comboBoxVisitTypes;
        private System.Windows.Forms.BindingSource visitorsBindingSource;
        private System.Windows.Forms.BindingSource localContactBindingSource;
        private System.Windows.Forms.Label labelVisitTypes;
    }
}
