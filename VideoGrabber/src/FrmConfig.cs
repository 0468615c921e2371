/*
 * Loads the application's settings into input controls when the form is shown, and writes every
 * control back and persists the settings when save is pressed. InitializeComponent builds a
 * five-column table, sets each control's limits and defaults, and wires the Load handler and both
 * button Click handlers. The controls are the only state the load and save handlers share. Cancel
 * closes without touching Settings.Default, so unsaved edits are lost and the next opening reloads
 * the stored values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using VideoGrabber.Properties;

namespace VideoGrabber {
    public class FrmConfig : Form {
        /// <summary>
        /// Released by Dispose only when it is not null.
        /// </summary>
        IContainer components;
        NumericUpDown numImageWidth;
        NumericUpDown numImageHeight;
        Button btnSave;
        Label lImageSize;
        TableLayoutPanel tlpMain;
        Label lImgListeningPort;
        Label lTextListeningPort;
        Label lAviQuality;
        Label lSavePath;
        Label lPreviewFrameRate;
        Label lCompressionFormat;
        Label lAviFrameRate;
        Label lPreview;
        NumericUpDown numAVIQuality;
        NumericUpDown numTextListeningPort;
        NumericUpDown numImgListeningPort;
        TextBox tbSavePath;
        NumericUpDown numPreviewFrameRate;
        TextBox tbCompressionFormat;
        NumericUpDown numAviFrameRate;
        Label lSaving;
        Label lSending;
        Label lFontFrame;
        Label lGrabColorFrame;
        Label lMotionDetectionIndex;
        Label lMotionDetectionXY;
        Label lMotionDetectionDelayMin;
        CheckBox chPreview;
        CheckBox chSaving;
        CheckBox chSending;
        CheckBox chTextFrame;
        CheckBox chColor;
        /// <summary>
        /// Accepts 0 to 2,000,000,000 in steps of 1000, shown with thousands separators.
        /// </summary>
        NumericUpDown numMDIndex;
        /// <summary>
        /// X and W range from 0 to 800 and Y and H from 0 to 600, the same upper limits as the
        /// picture width and height.
        /// </summary>
        NumericUpDown numMDX;
        NumericUpDown numMDY;
        NumericUpDown numMDW;
        NumericUpDown numMDH;
        NumericUpDown numMDDelay;
        Button btnCancel;
        NumericUpDown numDeviceNo;

        public FrmConfig() {
            InitializeComponent();
        }

        /// <summary>
        /// Each NumericUpDown.Value assignment throws ArgumentOutOfRangeException if the stored
        /// setting lies outside that control's Minimum and Maximum set in InitializeComponent.
        /// Ports must be 1024 to 65535, frame rates 1 to 25, width 80 to 800, height 60 to 600,
        /// device 0 to 9, quality 10 to 100, and delay 0 to 1440.
        /// </summary>
        private void FrmConfig_Load(object sender, EventArgs e) {
            // The assignments run in order, so a stored value outside its control's range throws
            // and the assignments after it are not made.
            numTextListeningPort.Value = Settings.Default.TextListeningPort;
            numImgListeningPort.Value = Settings.Default.ImgListeningPort;
            // Text assignment is not limited by MaxLength, so a stored compression format longer
            // than 4 characters appears unchanged.
            tbSavePath.Text = Settings.Default.SavePath;
            numPreviewFrameRate.Value = Settings.Default.VideoFrameRate;
            tbCompressionFormat.Text = Settings.Default.CompressionFormat;
            numDeviceNo.Value = Settings.Default.DeviceNo;
            numAVIQuality.Value = Settings.Default.AviQuality;
            numAviFrameRate.Value = Settings.Default.AviFrameRate;
            chPreview.Checked = Settings.Default.AutoPreview;
            chSaving.Checked = Settings.Default.AutoSaving;
            chSending.Checked = Settings.Default.AutoSending;
            chTextFrame.Checked = Settings.Default.BlackColorTextBorder;
            chColor.Checked = Settings.Default.VideoInColor;
            numMDIndex.Value = Settings.Default.MotionDetectionIndex;
            numMDX.Value = Settings.Default.MotionDetectionX;
            numMDY.Value = Settings.Default.MotionDetectionY;
            numMDW.Value = Settings.Default.MotionDetectionW;
            numMDH.Value = Settings.Default.MotionDetectionH;
            numMDDelay.Value = Settings.Default.MotionDetectionDelayMin;
            numImageWidth.Value = Settings.Default.VideoWidth;
            numImageHeight.Value = Settings.Default.VideoHeight;
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // Every Maximum fits in int, the largest being 2,000,000,000 for the index, so these
            // casts cannot overflow.
            Settings.Default.TextListeningPort = (int)numTextListeningPort.Value;
            Settings.Default.ImgListeningPort = (int)numImgListeningPort.Value;
            // The path and compression format are copied as typed, with no checks, so either can
            // be empty.
            Settings.Default.SavePath = tbSavePath.Text;
            Settings.Default.VideoFrameRate = (int)numPreviewFrameRate.Value;
            Settings.Default.CompressionFormat = tbCompressionFormat.Text;
            Settings.Default.DeviceNo = (int)numDeviceNo.Value;
            Settings.Default.AviQuality = (int)numAVIQuality.Value;
            Settings.Default.AviFrameRate = (int)numAviFrameRate.Value;
            Settings.Default.AutoPreview = chPreview.Checked;
            Settings.Default.AutoSaving = chSaving.Checked;
            Settings.Default.AutoSending = chSending.Checked;
            Settings.Default.BlackColorTextBorder = chTextFrame.Checked;
            Settings.Default.VideoInColor = chColor.Checked;
            Settings.Default.MotionDetectionIndex = (int)numMDIndex.Value;
            Settings.Default.MotionDetectionX = (int)numMDX.Value;
            Settings.Default.MotionDetectionY = (int)numMDY.Value;
            Settings.Default.MotionDetectionW = (int)numMDW.Value;
            Settings.Default.MotionDetectionH = (int)numMDH.Value;
            Settings.Default.MotionDetectionDelayMin = (int)numMDDelay.Value;
            Settings.Default.VideoWidth = (int)numImageWidth.Value;
            Settings.Default.VideoHeight = (int)numImageHeight.Value;
            // Without Save the new values would last only in memory for the current run.
            Settings.Default.Save();
            // Because btnSave has DialogResult OK, a caller using ShowDialog receives OK; Cancel
            // returns Cancel the same way.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit calls on each NumericUpDown let Minimum, Maximum and Value be
        /// set in any order without range errors until EndInit. The Value defaults set here are
        /// replaced by FrmConfig_Load when the form opens.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfig));
            numDeviceNo = new NumericUpDown();
            numImageWidth = new NumericUpDown();
            numImageHeight = new NumericUpDown();
            btnSave = new Button();
            lImageSize = new Label();
            tlpMain = new TableLayoutPanel();
            chTextFrame = new CheckBox();
            lSaving = new Label();
            chSaving = new CheckBox();
            lSending = new Label();
            chSending = new CheckBox();
            lPreview = new Label();
            chPreview = new CheckBox();
            lImgListeningPort = new Label();
            numImgListeningPort = new NumericUpDown();
            lTextListeningPort = new Label();
            numTextListeningPort = new NumericUpDown();
            lFontFrame = new Label();
            chColor = new CheckBox();
            lGrabColorFrame = new Label();
            lPreviewFrameRate = new Label();
            numPreviewFrameRate = new NumericUpDown();
            lAviFrameRate = new Label();
            numAviFrameRate = new NumericUpDown();
            lCompressionFormat = new Label();
            tbCompressionFormat = new TextBox();
            lAviQuality = new Label();
            numAVIQuality = new NumericUpDown();
            lSavePath = new Label();
            tbSavePath = new TextBox();
            lMotionDetectionIndex = new Label();
            numMDIndex = new NumericUpDown();
            lMotionDetectionXY = new Label();
            numMDX = new NumericUpDown();
            numMDY = new NumericUpDown();
            numMDW = new NumericUpDown();
            numMDH = new NumericUpDown();
            lMotionDetectionDelayMin = new Label();
            numMDDelay = new NumericUpDown();
            btnCancel = new Button();
            Label lDeviceNo;
            lDeviceNo = new Label();
            ((ISupportInitialize)(numDeviceNo)).BeginInit();
            ((ISupportInitialize)(numImageWidth)).BeginInit();
            ((ISupportInitialize)(numImageHeight)).BeginInit();
            tlpMain.SuspendLayout();
            ((ISupportInitialize)(numImgListeningPort)).BeginInit();
            ((ISupportInitialize)(numTextListeningPort)).BeginInit();
            ((ISupportInitialize)(numPreviewFrameRate)).BeginInit();
            ((ISupportInitialize)(numAviFrameRate)).BeginInit();
            ((ISupportInitialize)(numAVIQuality)).BeginInit();
            ((ISupportInitialize)(numMDIndex)).BeginInit();
            ((ISupportInitialize)(numMDX)).BeginInit();
            ((ISupportInitialize)(numMDY)).BeginInit();
            ((ISupportInitialize)(numMDW)).BeginInit();
            ((ISupportInitialize)(numMDH)).BeginInit();
            ((ISupportInitialize)(numMDDelay)).BeginInit();
            SuspendLayout();
            // 
            // lDeviceNo
            // 
            lDeviceNo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lDeviceNo.Location = new Point(3, 0);
            lDeviceNo.Name = "lDeviceNo";
            lDeviceNo.Size = new Size(272, 26);
            lDeviceNo.TabIndex = 7;
            lDeviceNo.Text = "Device number";
            lDeviceNo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numDeviceNo
            // 
            numDeviceNo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numDeviceNo.Location = new Point(281, 3);
            numDeviceNo.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            numDeviceNo.Name = "numDeviceNo";
            numDeviceNo.Size = new Size(40, 20);
            numDeviceNo.TabIndex = 20;
            numDeviceNo.TextAlign = HorizontalAlignment.Center;
            // 
            // numImageWidth
            // 
            numImageWidth.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numImageWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numImageWidth.Location = new Point(281, 211);
            numImageWidth.Maximum = new decimal(new int[] { 800, 0, 0, 0 });
            numImageWidth.Minimum = new decimal(new int[] { 80, 0, 0, 0 });
            numImageWidth.Name = "numImageWidth";
            numImageWidth.Size = new Size(40, 20);
            numImageWidth.TabIndex = 1;
            numImageWidth.TextAlign = HorizontalAlignment.Center;
            numImageWidth.Value = new decimal(new int[] { 320, 0, 0, 0 });
            // 
            // numImageHeight
            // 
            numImageHeight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numImageHeight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numImageHeight.Location = new Point(327, 211);
            numImageHeight.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            numImageHeight.Minimum = new decimal(new int[] { 60, 0, 0, 0 });
            numImageHeight.Name = "numImageHeight";
            numImageHeight.Size = new Size(40, 20);
            numImageHeight.TabIndex = 2;
            numImageHeight.TextAlign = HorizontalAlignment.Center;
            numImageHeight.Value = new decimal(new int[] { 240, 0, 0, 0 });
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(btnSave, 2);
            btnSave.DialogResult = DialogResult.OK;
            btnSave.Location = new Point(279, 443);
            btnSave.Margin = new Padding(1);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(90, 28);
            btnSave.TabIndex = 3;
            btnSave.Text = "save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // lImageSize
            // 
            lImageSize.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lImageSize.Location = new Point(3, 208);
            lImageSize.Name = "lImageSize";
            lImageSize.Size = new Size(272, 24);
            lImageSize.TabIndex = 4;
            lImageSize.Text = "Video picture size";
            lImageSize.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 5;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tlpMain.Controls.Add(lDeviceNo, 0, 0);
            tlpMain.Controls.Add(numDeviceNo, 1, 0);
            tlpMain.Controls.Add(lSaving, 0, 6);
            tlpMain.Controls.Add(chSaving, 1, 6);
            tlpMain.Controls.Add(lSending, 0, 5);
            tlpMain.Controls.Add(chSending, 1, 5);
            tlpMain.Controls.Add(lPreview, 0, 4);
            tlpMain.Controls.Add(chPreview, 1, 4);
            tlpMain.Controls.Add(lImgListeningPort, 0, 1);
            tlpMain.Controls.Add(numImgListeningPort, 1, 1);
            tlpMain.Controls.Add(lTextListeningPort, 0, 2);
            tlpMain.Controls.Add(numTextListeningPort, 1, 2);
            tlpMain.Controls.Add(lFontFrame, 0, 3);
            tlpMain.Controls.Add(lGrabColorFrame, 0, 7);
            tlpMain.Controls.Add(lImageSize, 0, 8);
            tlpMain.Controls.Add(numImageWidth, 1, 8);
            tlpMain.Controls.Add(numImageHeight, 2, 8);
            tlpMain.Controls.Add(lPreviewFrameRate, 0, 9);
            tlpMain.Controls.Add(numPreviewFrameRate, 1, 9);
            tlpMain.Controls.Add(lAviFrameRate, 0, 10);
            tlpMain.Controls.Add(numAviFrameRate, 1, 10);
            tlpMain.Controls.Add(lCompressionFormat, 0, 11);
            tlpMain.Controls.Add(tbCompressionFormat, 1, 11);
            tlpMain.Controls.Add(lAviQuality, 0, 12);
            tlpMain.Controls.Add(numAVIQuality, 1, 12);
            tlpMain.Controls.Add(lSavePath, 0, 13);
            tlpMain.Controls.Add(tbSavePath, 1, 13);
            tlpMain.Controls.Add(lMotionDetectionIndex, 0, 14);
            tlpMain.Controls.Add(numMDIndex, 1, 14);
            tlpMain.Controls.Add(lMotionDetectionXY, 0, 15);
            tlpMain.Controls.Add(numMDX, 1, 15);
            tlpMain.Controls.Add(numMDY, 2, 15);
            tlpMain.Controls.Add(numMDW, 3, 15);
            tlpMain.Controls.Add(numMDH, 4, 15);
            tlpMain.Controls.Add(lMotionDetectionDelayMin, 0, 16);
            tlpMain.Controls.Add(numMDDelay, 1, 16);
            tlpMain.Controls.Add(btnSave, 1, 17);
            tlpMain.Controls.Add(btnCancel, 3, 17);
            tlpMain.Controls.Add(chColor, 1, 7);
            tlpMain.Controls.Add(chTextFrame, 1, 3);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 18;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpMain.Size = new Size(464, 472);
            tlpMain.TabIndex = 5;
            // 
            // chTextFrame
            // 
            chTextFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chTextFrame.AutoSize = true;
            chTextFrame.CheckAlign = ContentAlignment.MiddleCenter;
            chTextFrame.Checked = true;
            chTextFrame.CheckState = CheckState.Checked;
            chTextFrame.Location = new Point(281, 81);
            chTextFrame.Name = "chTextFrame";
            chTextFrame.Size = new Size(40, 20);
            chTextFrame.TabIndex = 33;
            chTextFrame.UseVisualStyleBackColor = true;
            // 
            // lSaving
            // 
            lSaving.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lSaving.Location = new Point(3, 156);
            lSaving.Name = "lSaving";
            lSaving.Size = new Size(272, 26);
            lSaving.TabIndex = 22;
            lSaving.Text = "Saving AVI file auto start";
            lSaving.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chSaving
            // 
            chSaving.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chSaving.AutoSize = true;
            chSaving.CheckAlign = ContentAlignment.MiddleCenter;
            chSaving.Checked = true;
            chSaving.CheckState = CheckState.Checked;
            chSaving.Location = new Point(281, 159);
            chSaving.Name = "chSaving";
            chSaving.Size = new Size(40, 20);
            chSaving.TabIndex = 31;
            chSaving.UseVisualStyleBackColor = true;
            // 
            // lSending
            // 
            lSending.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lSending.Location = new Point(3, 130);
            lSending.Name = "lSending";
            lSending.Size = new Size(272, 26);
            lSending.TabIndex = 23;
            lSending.Text = "Sending video auto start";
            lSending.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chSending
            // 
            chSending.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chSending.AutoSize = true;
            chSending.CheckAlign = ContentAlignment.MiddleCenter;
            chSending.Checked = true;
            chSending.CheckState = CheckState.Checked;
            chSending.Location = new Point(281, 133);
            chSending.Name = "chSending";
            chSending.Size = new Size(40, 20);
            chSending.TabIndex = 32;
            chSending.UseVisualStyleBackColor = true;
            // 
            // lPreview
            // 
            lPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lPreview.Location = new Point(3, 104);
            lPreview.Name = "lPreview";
            lPreview.Size = new Size(272, 26);
            lPreview.TabIndex = 13;
            lPreview.Text = "Preview auto start";
            lPreview.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chPreview
            // 
            chPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chPreview.AutoSize = true;
            chPreview.CheckAlign = ContentAlignment.MiddleCenter;
            chPreview.Checked = true;
            chPreview.CheckState = CheckState.Checked;
            chPreview.Location = new Point(281, 107);
            chPreview.Name = "chPreview";
            chPreview.Size = new Size(40, 20);
            chPreview.TabIndex = 30;
            chPreview.UseVisualStyleBackColor = true;
            // 
            // lImgListeningPort
            // 
            lImgListeningPort.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lImgListeningPort.Location = new Point(3, 26);
            lImgListeningPort.Name = "lImgListeningPort";
            lImgListeningPort.Size = new Size(272, 26);
            lImgListeningPort.TabIndex = 11;
            lImgListeningPort.Text = "Image listening port (socket)";
            lImgListeningPort.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numImgListeningPort
            // 
            numImgListeningPort.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(numImgListeningPort, 2);
            numImgListeningPort.Location = new Point(281, 29);
            numImgListeningPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numImgListeningPort.Minimum = new decimal(new int[] { 1024, 0, 0, 0 });
            numImgListeningPort.Name = "numImgListeningPort";
            numImgListeningPort.Size = new Size(86, 20);
            numImgListeningPort.TabIndex = 16;
            numImgListeningPort.TextAlign = HorizontalAlignment.Center;
            numImgListeningPort.Value = new decimal(new int[] { 8081, 0, 0, 0 });
            // 
            // lTextListeningPort
            // 
            lTextListeningPort.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lTextListeningPort.Location = new Point(3, 52);
            lTextListeningPort.Name = "lTextListeningPort";
            lTextListeningPort.Size = new Size(272, 26);
            lTextListeningPort.TabIndex = 8;
            lTextListeningPort.Text = "Text listening port (socket)";
            lTextListeningPort.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numTextListeningPort
            // 
            numTextListeningPort.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(numTextListeningPort, 2);
            numTextListeningPort.Location = new Point(281, 55);
            numTextListeningPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numTextListeningPort.Minimum = new decimal(new int[] { 1024, 0, 0, 0 });
            numTextListeningPort.Name = "numTextListeningPort";
            numTextListeningPort.Size = new Size(86, 20);
            numTextListeningPort.TabIndex = 15;
            numTextListeningPort.TextAlign = HorizontalAlignment.Center;
            numTextListeningPort.Value = new decimal(new int[] { 8080, 0, 0, 0 });
            // 
            // lFontFrame
            // 
            lFontFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lFontFrame.Location = new Point(3, 78);
            lFontFrame.Name = "lFontFrame";
            lFontFrame.Size = new Size(272, 26);
            lFontFrame.TabIndex = 26;
            lFontFrame.Text = "Black color text border";
            lFontFrame.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chColor
            // 
            chColor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chColor.AutoSize = true;
            chColor.CheckAlign = ContentAlignment.MiddleCenter;
            chColor.Checked = true;
            chColor.CheckState = CheckState.Checked;
            chColor.Location = new Point(281, 185);
            chColor.Name = "chColor";
            chColor.Size = new Size(40, 20);
            chColor.TabIndex = 34;
            chColor.UseVisualStyleBackColor = true;
            // 
            // lGrabColorFrame
            // 
            lGrabColorFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lGrabColorFrame.Location = new Point(3, 182);
            lGrabColorFrame.Name = "lGrabColorFrame";
            lGrabColorFrame.Size = new Size(272, 26);
            lGrabColorFrame.TabIndex = 25;
            lGrabColorFrame.Text = "Video in color (or greyscale)";
            lGrabColorFrame.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lPreviewFrameRate
            // 
            lPreviewFrameRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lPreviewFrameRate.Location = new Point(3, 232);
            lPreviewFrameRate.Name = "lPreviewFrameRate";
            lPreviewFrameRate.Size = new Size(272, 28);
            lPreviewFrameRate.TabIndex = 9;
            lPreviewFrameRate.Text = "Video frame rate";
            lPreviewFrameRate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numPreviewFrameRate
            // 
            numPreviewFrameRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numPreviewFrameRate.Location = new Point(281, 235);
            numPreviewFrameRate.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            numPreviewFrameRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numPreviewFrameRate.Name = "numPreviewFrameRate";
            numPreviewFrameRate.Size = new Size(40, 20);
            numPreviewFrameRate.TabIndex = 18;
            numPreviewFrameRate.TextAlign = HorizontalAlignment.Center;
            numPreviewFrameRate.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lAviFrameRate
            // 
            lAviFrameRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lAviFrameRate.Location = new Point(3, 260);
            lAviFrameRate.Name = "lAviFrameRate";
            lAviFrameRate.Size = new Size(272, 26);
            lAviFrameRate.TabIndex = 10;
            lAviFrameRate.Text = "AVI frame rate";
            lAviFrameRate.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numAviFrameRate
            // 
            numAviFrameRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numAviFrameRate.Location = new Point(281, 263);
            numAviFrameRate.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            numAviFrameRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numAviFrameRate.Name = "numAviFrameRate";
            numAviFrameRate.Size = new Size(40, 20);
            numAviFrameRate.TabIndex = 21;
            numAviFrameRate.TextAlign = HorizontalAlignment.Center;
            numAviFrameRate.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lCompressionFormat
            // 
            lCompressionFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lCompressionFormat.Location = new Point(3, 286);
            lCompressionFormat.Name = "lCompressionFormat";
            lCompressionFormat.Size = new Size(272, 26);
            lCompressionFormat.TabIndex = 12;
            lCompressionFormat.Text = "AVI compression format";
            lCompressionFormat.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tbCompressionFormat
            // 
            tbCompressionFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbCompressionFormat.Location = new Point(281, 289);
            tbCompressionFormat.MaxLength = 4;
            tbCompressionFormat.Name = "tbCompressionFormat";
            tbCompressionFormat.Size = new Size(40, 20);
            tbCompressionFormat.TabIndex = 19;
            tbCompressionFormat.Text = "MSVC";
            tbCompressionFormat.TextAlign = HorizontalAlignment.Center;
            // 
            // lAviQuality
            // 
            lAviQuality.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lAviQuality.Location = new Point(3, 312);
            lAviQuality.Name = "lAviQuality";
            lAviQuality.Size = new Size(272, 26);
            lAviQuality.TabIndex = 5;
            lAviQuality.Text = "AVI compression quality";
            lAviQuality.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numAVIQuality
            // 
            numAVIQuality.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numAVIQuality.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            numAVIQuality.Location = new Point(281, 315);
            numAVIQuality.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            numAVIQuality.Name = "numAVIQuality";
            numAVIQuality.Size = new Size(40, 20);
            numAVIQuality.TabIndex = 14;
            numAVIQuality.TextAlign = HorizontalAlignment.Center;
            numAVIQuality.Value = new decimal(new int[] { 75, 0, 0, 0 });
            // 
            // lSavePath
            // 
            lSavePath.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lSavePath.Location = new Point(3, 338);
            lSavePath.Name = "lSavePath";
            lSavePath.Size = new Size(272, 26);
            lSavePath.TabIndex = 6;
            lSavePath.Text = "AVI save file path";
            lSavePath.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tbSavePath
            // 
            tbSavePath.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(tbSavePath, 4);
            tbSavePath.Location = new Point(281, 341);
            tbSavePath.Name = "tbSavePath";
            tbSavePath.Size = new Size(180, 20);
            tbSavePath.TabIndex = 17;
            tbSavePath.Text = ".\\avi\\";
            // 
            // lMotionDetectionIndex
            // 
            lMotionDetectionIndex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lMotionDetectionIndex.Location = new Point(3, 364);
            lMotionDetectionIndex.Name = "lMotionDetectionIndex";
            lMotionDetectionIndex.Size = new Size(272, 26);
            lMotionDetectionIndex.TabIndex = 29;
            lMotionDetectionIndex.Text = "Motion detection index";
            lMotionDetectionIndex.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numMDIndex
            // 
            numMDIndex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(numMDIndex, 3);
            numMDIndex.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            numMDIndex.Location = new Point(281, 367);
            numMDIndex.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            numMDIndex.Name = "numMDIndex";
            numMDIndex.Size = new Size(132, 20);
            numMDIndex.TabIndex = 35;
            numMDIndex.TextAlign = HorizontalAlignment.Center;
            numMDIndex.ThousandsSeparator = true;
            numMDIndex.Value = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lMotionDetectionXY
            // 
            lMotionDetectionXY.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lMotionDetectionXY.Location = new Point(3, 390);
            lMotionDetectionXY.Name = "lMotionDetectionXY";
            lMotionDetectionXY.Size = new Size(272, 26);
            lMotionDetectionXY.TabIndex = 28;
            lMotionDetectionXY.Text = "Motion detection zone point (x, y) and size(width, height)";
            lMotionDetectionXY.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numMDX
            // 
            numMDX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numMDX.Location = new Point(281, 393);
            numMDX.Maximum = new decimal(new int[] { 800, 0, 0, 0 });
            numMDX.Name = "numMDX";
            numMDX.Size = new Size(40, 20);
            numMDX.TabIndex = 36;
            numMDX.TextAlign = HorizontalAlignment.Center;
            // 
            // numMDY
            // 
            numMDY.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numMDY.Location = new Point(327, 393);
            numMDY.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            numMDY.Name = "numMDY";
            numMDY.Size = new Size(40, 20);
            numMDY.TabIndex = 37;
            numMDY.TextAlign = HorizontalAlignment.Center;
            // 
            // numMDW
            // 
            numMDW.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numMDW.Location = new Point(373, 393);
            numMDW.Maximum = new decimal(new int[] { 800, 0, 0, 0 });
            numMDW.Name = "numMDW";
            numMDW.Size = new Size(40, 20);
            numMDW.TabIndex = 38;
            numMDW.TextAlign = HorizontalAlignment.Center;
            // 
            // numMDH
            // 
            numMDH.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numMDH.Location = new Point(419, 393);
            numMDH.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            numMDH.Name = "numMDH";
            numMDH.Size = new Size(42, 20);
            numMDH.TabIndex = 39;
            numMDH.TextAlign = HorizontalAlignment.Center;
            // 
            // lMotionDetectionDelayMin
            // 
            lMotionDetectionDelayMin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lMotionDetectionDelayMin.Location = new Point(3, 416);
            lMotionDetectionDelayMin.Name = "lMotionDetectionDelayMin";
            lMotionDetectionDelayMin.Size = new Size(272, 26);
            lMotionDetectionDelayMin.TabIndex = 27;
            lMotionDetectionDelayMin.Text = "Motion detection delay save time [min]";
            lMotionDetectionDelayMin.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numMDDelay
            // 
            numMDDelay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            numMDDelay.Location = new Point(281, 419);
            numMDDelay.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            numMDDelay.Name = "numMDDelay";
            numMDDelay.Size = new Size(40, 20);
            numMDDelay.TabIndex = 40;
            numMDDelay.TextAlign = HorizontalAlignment.Center;
            numMDDelay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpMain.SetColumnSpan(btnCancel, 2);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(371, 443);
            btnCancel.Margin = new Padding(1);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(92, 28);
            btnCancel.TabIndex = 41;
            btnCancel.Text = "cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // FrmConfig
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(464, 472);
            Controls.Add(tlpMain);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmConfig";
            Text = "Configuration";
            Load += new EventHandler(FrmConfig_Load);
            ((ISupportInitialize)(numDeviceNo)).EndInit();
            ((ISupportInitialize)(numImageWidth)).EndInit();
            ((ISupportInitialize)(numImageHeight)).EndInit();
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((ISupportInitialize)(numImgListeningPort)).EndInit();
            ((ISupportInitialize)(numTextListeningPort)).EndInit();
            ((ISupportInitialize)(numPreviewFrameRate)).EndInit();
            ((ISupportInitialize)(numAviFrameRate)).EndInit();
            ((ISupportInitialize)(numAVIQuality)).EndInit();
            ((ISupportInitialize)(numMDIndex)).EndInit();
            ((ISupportInitialize)(numMDX)).EndInit();
            ((ISupportInitialize)(numMDY)).EndInit();
            ((ISupportInitialize)(numMDW)).EndInit();
            ((ISupportInitialize)(numMDH)).EndInit();
            ((ISupportInitialize)(numMDDelay)).EndInit();
            ResumeLayout(false);
        }
    }
}
