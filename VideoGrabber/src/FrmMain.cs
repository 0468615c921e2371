/*
 * Drives a video capture control from a Windows Forms window: on load it reads stored settings,
 * picks and initialises the capture device, creates the optional text and image servers and calls
 * Start. Start opens the servers, allocates three image handles and starts a timer; each tick
 * captures a frame, runs motion detection on a gray copy, draws server-supplied text lines or the
 * date and time onto the frame, then optionally previews it, sends it to the image server and
 * appends it to an AVI file that rolls over when the clock minute changes. Stop clears the output
 * flags, closes the servers and releases the handles and the device. The underscore properties
 * keep button captions in step with the flags each tick reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VideoGrabber.Properties;

namespace VideoGrabber
{
    public class FrmMain : Form
    {
        private IContainer components = null;
        private Button btnFormat;
        private Button btnSource;
        private TableLayoutPanel tlp;
        private Button btnStartStop;
        private Button btnMotion;
        private Button btnPreview;
        private RichTextBox rtbKomunikat;
        private Button btnSaveFile;
        private Button btnSendVideo;
        private AxVIDEOOCXLib.AxVideoOCX m_videoOCX;
        private AxVIDEOOCXTOOLSLib.AxVideoOCXTools m_videoOCXTools;
        private PictureBox pbxPreview;
        private Button btInfo;
        private Button btnConfig;

        /// <summary>
        /// Reference sum of the motion image over the detection area; -1 means no reference yet, so
        /// the next motion sample is stored instead of compared.
        /// </summary>
        private long m_lMotionValue = -1;
        /// <summary>
        /// Motion is declared when a new area sum differs from the reference by more than this
        /// value.
        /// </summary>
        private long m_lMotionDetectionIndex = 10000;
        /// <summary>
        /// Top-left corner of the detection rectangle in image pixels; replaced from settings on
        /// load.
        /// </summary>
        private int m_iMotionDetectionX = 10;
        private int m_iMotionDetectionY = 10;
        /// <summary>
        /// When set, motion analysis keeps running after a detection, the preview shows the motion
        /// image with the rectangle, and the form background colour reports the detection state.
        /// </summary>
        private bool m_bShowMotionDetection;
        /// <summary>
        /// Minutes a detection stays recent; used to compute m_dtMotionDetectionDelayTime.
        /// </summary>
        private int m_iMotionDetectionDelayMin = 1;
        /// <summary>
        /// Deadline after the last detection; a motion-free file is deleted only once a further
        /// minute has passed beyond it.
        /// </summary>
        private DateTime m_dtMotionDetectionDelayTime = DateTime.Now;
        /// <summary>
        /// Chooses a color or gray capture handle; with color, frames are converted into the gray
        /// handle before motion analysis.
        /// </summary>
        private bool m_bGrabColorFrame = true;

        /// <summary>
        /// Root folder under which NewAvi creates one folder per day.
        /// </summary>
        private string m_strSavePath = @".\";
        /// <summary>
        /// Time the current AVI name was generated; DateTime.MinValue makes NewAvi start a new file
        /// on the next saved frame.
        /// </summary>
        private DateTime m_dtAVIFileTime = DateTime.MinValue;
        /// <summary>
        /// Name of the file being written; m_strSavedAVIFileName holds the previous name, which is
        /// the file that was just closed when NewAvi rolls over.
        /// </summary>
        private string m_strNewAVIFileName = string.Empty;
        private string m_strSavedAVIFileName = string.Empty;

        /// <summary>
        /// Image handles from the capture control; 0 means not allocated, and Start and Stop
        /// release only non-zero handles before zeroing them.
        /// </summary>
        private int m_iImageHandle = 0;
        private int m_iGrayImageHandle = 0;
        private int m_iMotionImageHandle = 0;

        /// <summary>
        /// Set when a frame passes the threshold and cleared when the AVI file rolls over; while
        /// set, analysis is skipped unless detection display is on.
        /// </summary>
        private bool m_bMotionDetected = false;
        /// <summary>
        /// Detection rectangle size; zero or less means the rectangle reaches the image edge.
        /// </summary>
        private int m_iMotionDetectionW = 0;
        private int m_iMotionDetectionH = 0;
        /// <summary>
        /// Exclusive right and bottom edges of the detection rectangle, clipped to the image size
        /// on each analysed frame.
        /// </summary>
        private int m_iMotionX2 = 0;
        private int m_iMotionY2 = 0;

        private System.Windows.Forms.Timer m_timer;
        private TxtServer m_txtServer;
        private ImgServer m_imgServer;

        /// <summary>
        /// True while an AVI file is open and frames are being appended.
        /// </summary>
        private bool m_bAVISaving;
        private string m_strCompressionFormat = "";
        private int m_iQuality = 75;
        private int m_iAviFrameRate = 5;
        /// <summary>
        /// Timer period; 200 ms gives 5 frames per second. Set through _PreviewFrameRate and raised
        /// to at least 40 ms in Start.
        /// </summary>
        private int m_iCaptureIntervalMilliseconds = 200;
        /// <summary>
        /// Compression is chosen once per process: the first file either shows the dialog or
        /// applies the configured format.
        /// </summary>
        private bool m_bCompressionSet;
        /// <summary>
        /// When set, text is drawn four times in black at one-pixel diagonal offsets before the
        /// white pass, which outlines the letters.
        /// </summary>
        private bool m_bFontFrame = true;

        private bool m_bRunning;
        private bool m_bPreview;
        private bool m_bSendVideo;
        private bool m_bSaveVideo;

        /// <summary>
        /// The timer is only created and wired here; Start runs it once the device and image
        /// handles are ready.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Tick +=new EventHandler(m_timer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a nine-column table: row 0 holds the hidden capture controls, row 1 the preview
        /// picture box across all columns, row 2 the nine buttons, row 3 the log box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.btnFormat = new Button();
            this.btnSource = new Button();
            this.tlp = new TableLayoutPanel();
            this.btnConfig = new Button();
            this.m_videoOCXTools = new AxVIDEOOCXTOOLSLib.AxVideoOCXTools();
            this.btInfo = new Button();
            this.btnStartStop = new Button();
            this.rtbKomunikat = new RichTextBox();
            this.btnSendVideo = new Button();
            this.btnSaveFile = new Button();
            this.pbxPreview = new PictureBox();
            this.m_videoOCX = new AxVIDEOOCXLib.AxVideoOCX();
            this.btnPreview = new Button();
            this.btnMotion = new Button();
            this.tlp.SuspendLayout();
            ((ISupportInitialize)(this.m_videoOCXTools)).BeginInit();
            ((ISupportInitialize)(this.pbxPreview)).BeginInit();
            ((ISupportInitialize)(this.m_videoOCX)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFormat
            // 
            this.btnFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnFormat.Location = new Point(498, 487);
            this.btnFormat.Margin = new Padding(1);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new Size(69, 48);
            this.btnFormat.TabIndex = 4;
            this.btnFormat.Text = "format";
            this.btnFormat.UseVisualStyleBackColor = true;
            this.btnFormat.Click += new EventHandler(this.btnFormat_Click);
            // 
            // btnSource
            // 
            this.btnSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSource.Location = new Point(427, 487);
            this.btnSource.Margin = new Padding(1);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new Size(69, 48);
            this.btnSource.TabIndex = 3;
            this.btnSource.Text = "source";
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Click += new EventHandler(this.btnSource_Click);
            // 
            // tlp
            // 
            this.tlp.ColumnCount = 9;
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tlp.Controls.Add(this.btnConfig, 8, 2);
            this.tlp.Controls.Add(this.m_videoOCXTools, 0, 0);
            this.tlp.Controls.Add(this.btInfo, 5, 2);
            this.tlp.Controls.Add(this.btnStartStop, 0, 2);
            this.tlp.Controls.Add(this.btnFormat, 7, 2);
            this.tlp.Controls.Add(this.btnSource, 6, 2);
            this.tlp.Controls.Add(this.rtbKomunikat, 0, 3);
            this.tlp.Controls.Add(this.btnSendVideo, 2, 2);
            this.tlp.Controls.Add(this.btnSaveFile, 3, 2);
            this.tlp.Controls.Add(this.pbxPreview, 0, 1);
            this.tlp.Controls.Add(this.m_videoOCX, 2, 0);
            this.tlp.Controls.Add(this.btnPreview, 1, 2);
            this.tlp.Controls.Add(this.btnMotion, 4, 2);
            this.tlp.Dock = DockStyle.Fill;
            this.tlp.Location = new Point(0, 0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 4;
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlp.Size = new Size(646, 596);
            this.tlp.TabIndex = 0;
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnConfig.Location = new Point(569, 487);
            this.btnConfig.Margin = new Padding(1);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new Size(76, 48);
            this.btnConfig.TabIndex = 13;
            this.btnConfig.Text = "config";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new EventHandler(this.btnConfig_Click);
            // 
            // m_videoOCXTools
            // 
            this.m_videoOCXTools.Enabled = true;
            this.m_videoOCXTools.Location = new Point(3, 3);
            this.m_videoOCXTools.Name = "m_videoOCXTools";
            this.m_videoOCXTools.OcxState = ((AxHost.State)(resources.GetObject("m_videoOCXTools.OcxState")));
            this.m_videoOCXTools.Size = new Size(32, 32);
            this.m_videoOCXTools.TabIndex = 1;
            // 
            // btInfo
            // 
            this.btInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btInfo.Location = new Point(356, 487);
            this.btInfo.Margin = new Padding(1);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new Size(69, 48);
            this.btInfo.TabIndex = 12;
            this.btInfo.Text = "info";
            this.btInfo.UseVisualStyleBackColor = true;
            this.btInfo.Click += new EventHandler(this.btInfo_Click);
            // 
            // btnStartStop
            // 
            this.btnStartStop.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnStartStop.Location = new Point(1, 487);
            this.btnStartStop.Margin = new Padding(1);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new Size(69, 48);
            this.btnStartStop.TabIndex = 0;
            this.btnStartStop.Text = "start";
            this.btnStartStop.UseVisualStyleBackColor = true;
            this.btnStartStop.Click += new EventHandler(this.btnStart_Click);
            // 
            // rtbKomunikat
            // 
            this.rtbKomunikat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlp.SetColumnSpan(this.rtbKomunikat, 9);
            this.rtbKomunikat.Location = new Point(3, 539);
            this.rtbKomunikat.Name = "rtbKomunikat";
            this.rtbKomunikat.Size = new Size(640, 54);
            this.rtbKomunikat.TabIndex = 8;
            this.rtbKomunikat.Text = "";
            // 
            // btnSendVideo
            // 
            this.btnSendVideo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSendVideo.Location = new Point(143, 487);
            this.btnSendVideo.Margin = new Padding(1);
            this.btnSendVideo.Name = "btnSendVideo";
            this.btnSendVideo.Size = new Size(69, 48);
            this.btnSendVideo.TabIndex = 5;
            this.btnSendVideo.Text = "start send video";
            this.btnSendVideo.UseVisualStyleBackColor = true;
            this.btnSendVideo.Click += new EventHandler(this.btnSendImage_Click);
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSaveFile.Location = new Point(214, 487);
            this.btnSaveFile.Margin = new Padding(1);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new Size(69, 48);
            this.btnSaveFile.TabIndex = 9;
            this.btnSaveFile.Text = "start save video";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new EventHandler(this.btnSaveFile_Click);
            // 
            // pbxPreview
            // 
            this.pbxPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlp.SetColumnSpan(this.pbxPreview, 9);
            this.pbxPreview.Location = new Point(3, 13);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new Size(640, 470);
            this.pbxPreview.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbxPreview.TabIndex = 11;
            this.pbxPreview.TabStop = false;
            this.pbxPreview.MouseDown += new MouseEventHandler(this.pbxPreview_MouseDown);
            // 
            // m_videoOCX
            // 
            this.m_videoOCX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlp.SetColumnSpan(this.m_videoOCX, 4);
            this.m_videoOCX.Enabled = true;
            this.m_videoOCX.Location = new Point(145, 3);
            this.m_videoOCX.Name = "m_videoOCX";
            this.m_videoOCX.OcxState = ((AxHost.State)(resources.GetObject("m_videoOCX.OcxState")));
            this.m_videoOCX.Size = new Size(278, 4);
            this.m_videoOCX.TabIndex = 1;
            this.m_videoOCX.Visible = false;
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnPreview.Location = new Point(72, 487);
            this.btnPreview.Margin = new Padding(1);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(69, 48);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "start preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // btnMotion
            // 
            this.btnMotion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnMotion.Location = new Point(285, 487);
            this.btnMotion.Margin = new Padding(1);
            this.btnMotion.Name = "btnMotion";
            this.btnMotion.Size = new Size(69, 48);
            this.btnMotion.TabIndex = 1;
            this.btnMotion.Text = "Motion detection";
            this.btnMotion.UseVisualStyleBackColor = true;
            this.btnMotion.Click += new EventHandler(this.btnMotion_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(646, 596);
            this.Controls.Add(this.tlp);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "Video Grabber";
            this.Load += new EventHandler(this.FrmMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.tlp.ResumeLayout(false);
            ((ISupportInitialize)(this.m_videoOCXTools)).EndInit();
            ((ISupportInitialize)(this.pbxPreview)).EndInit();
            ((ISupportInitialize)(this.m_videoOCX)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Settings are applied in order: the driver is chosen and the device initialised before
        /// the resolution is set, and frame rates are capped at 25 before the properties convert
        /// them.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            rtbKomunikat.Text = DateTime.Now.ToString() + " --- START --- \r\n";

            int iCardCount = m_videoOCX.GetDriverCount();
            if (iCardCount == 0)
            {
                log("Video device not found");
            }
            else if (iCardCount == 1)
            {
                log("Video device found");
            }
            else if (iCardCount > 1)
            {
                log("Number of video device = " + iCardCount.ToString());
            }

            // A stored device number that is not below the driver count falls back to driver 0;
            // with one device and DeviceNo 1, driver 0 is used.
            if (Settings.Default.DeviceNo >= iCardCount)
            {
                log("Can not found device number " + iCardCount.ToString());
                m_videoOCX.Driver = 0;
            }
            else
            {
                m_videoOCX.Driver = Settings.Default.DeviceNo;
            }
            m_videoOCX.Init();
            
            // Handles start at 0 so Start has nothing to release on its first call.
            m_iImageHandle = 0;
            m_iGrayImageHandle = 0;
            m_iMotionImageHandle = 0;

            m_videoOCX.SetResolution(Settings.Default.VideoWidth, Settings.Default.VideoHeight);
            m_bGrabColorFrame = Settings.Default.VideoInColor;

            m_lMotionDetectionIndex = Settings.Default.MotionDetectionIndex;
            m_iMotionDetectionX = Settings.Default.MotionDetectionX;
            m_iMotionDetectionY = Settings.Default.MotionDetectionY;
            m_iMotionDetectionW = Settings.Default.MotionDetectionW;
            m_iMotionDetectionH = Settings.Default.MotionDetectionH;
            m_iMotionDetectionDelayMin = Settings.Default.MotionDetectionDelayMin;

            // Example: a setting of 30 is capped to 25, giving a 40 ms interval; a setting of 5
            // gives 200 ms.
            _PreviewFrameRate = Settings.Default.VideoFrameRate > 25 ? 25 : Settings.Default.VideoFrameRate;
            // The _AviFrameRate setter ignores values outside 1 to 25, so capping keeps a larger
            // setting from being dropped and leaving the default 5.
            _AviFrameRate = Settings.Default.AviFrameRate > 25 ? 25 : Settings.Default.AviFrameRate;

            _CompressionFormat = Settings.Default.CompressionFormat;
            // _Quality ignores values outside 1 to 100, leaving the default 75.
            _Quality = Settings.Default.AviQuality;

            m_bFontFrame = Settings.Default.BlackColorTextBorder;

            // A port of 0 or less leaves the server null, and every later use checks for null.
            if (Settings.Default.TextListeningPort > 0)
            {
                m_txtServer = new TxtServer();
                m_txtServer._ListeningPort = Settings.Default.TextListeningPort;
                m_txtServer.OnConnection += new EventHandler<EventArgs>(m_txtServer_OnConnection);
                m_txtServer.OnLostConnection += new EventHandler<EventArgs>(m_txtServer_OnLostConnection);
                // Settings height is a first value; Start replaces it with the height of the
                // allocated image handle.
                m_txtServer._ImageHeight = Settings.Default.VideoHeight;
            }

            if (Settings.Default.ImgListeningPort > 0)
            {
                m_imgServer = new ImgServer();
                m_imgServer._ListeningPort = Settings.Default.ImgListeningPort;
                m_imgServer.OnConnection += new EventHandler<EventArgs>(m_imgServer_OnConnection);
                m_imgServer.OnLostConnection += new EventHandler<EventArgs>(m_imgServer_OnLostConnection);
            }

            // If the folder cannot be created the path becomes empty, and Path.Combine in NewAvi
            // then places day folders relative to the working directory.
            m_strSavePath = Settings.Default.SavePath;
            if (m_strSavePath.Length > 0 && !Directory.Exists(m_strSavePath))
            {
                try
                {
                    Directory.CreateDirectory(m_strSavePath);
                }
                catch (Exception ex)
                {
                    log("Creating save path problem:\r\n" + ex.Message);
                    m_strSavePath = string.Empty;
                }
            }

            Start();
        }

        /// <summary>
        /// Closing the window runs Stop so the AVI file, handles and device are released.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Each server is opened in its own try block, so a failure in one is logged without
        /// blocking the other or the capture start. A running capture is left untouched; otherwise
        /// an Init or Start failure returns with _Running still false and the timer stopped.
        /// </summary>
        private void Start()
        {
            if (m_txtServer != null && !m_txtServer._Listening)
            {
                try
                {
                    log("txtServer open");
                    m_txtServer.Listen();
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }
            if (m_imgServer != null && !m_imgServer._Listening)
            {
                try
                {
                    log("imgServer open");
                    m_imgServer.Listen();
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }

            if (!_Running)
            {
                m_videoOCX.Mode = 0;
                if(!m_videoOCX.Init())
                {
                    log(m_videoOCX.GetLastErrorString());
                    return;
                }
                // Handles left from an earlier run are released before new ones are allocated.
                if (m_iImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iImageHandle);
                    m_iImageHandle = 0;
                }
                if (m_iGrayImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iGrayImageHandle);
                    m_iGrayImageHandle = 0;
                }
                if (m_iMotionImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iMotionImageHandle);
                    m_iMotionImageHandle = 0;
                }

                // The main frame may be color or gray, while the second and third handles are
                // always gray: one receives ToGray output, the other receives the Motion result.
                if (m_bGrabColorFrame)
                    m_iImageHandle = m_videoOCX.GetColorImageHandle();
                else
                    m_iImageHandle = m_videoOCX.GetGrayImageHandle();
                m_iGrayImageHandle = m_videoOCX.GetGrayImageHandle();
                m_iMotionImageHandle = m_videoOCX.GetGrayImageHandle();

                m_videoOCX.Audio = false;
                if (!m_videoOCX.Start())
                {
                    log(m_videoOCX.GetLastErrorString());
                    return;
                }

                // 40 ms is 25 frames per second, the same ceiling as the frame-rate caps.
                if (m_iCaptureIntervalMilliseconds < 40)
                {
                    m_iCaptureIntervalMilliseconds = 40;
                }

                // The text server gets the real height of the allocated frame.
                if (m_txtServer != null)
                    m_txtServer._ImageHeight = m_videoOCX.GetImageHeight(m_iImageHandle);

                _Running = true;
                // Auto settings decide which outputs begin on; assigning _Preview also calls
                // SetPreview on the control.
                _SendVideo = Settings.Default.AutoSending;
                _SaveVideo = Settings.Default.AutoSaving;
                _Preview = Settings.Default.AutoPreview;

                // Reset so the first saved frame opens a new file.
                m_dtAVIFileTime = DateTime.MinValue;
                m_timer.Interval = m_iCaptureIntervalMilliseconds;
                m_timer.Start();
            }
        }

        /// <summary>
        /// Clearing _SaveVideo first closes any open AVI through its setter; the later
        /// AVISaveFrameClose runs anyway and only logs a failure. The one-second sleep blocks the
        /// UI thread before the servers are closed.
        /// </summary>
        private void Stop()
        {
            _Preview = false;
            _SendVideo = false;
            _SaveVideo= false;
            Thread.Sleep(1000);

            if (m_txtServer != null)
            {
                try
                {
                    // _Listening is cleared before the connection is closed, and Start checks the
                    // same flag to decide whether to listen again.
                    m_txtServer._Listening = false;
                    m_txtServer.CloseConnection(this);
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }
            if (m_imgServer != null)
            {
                try
                {
                    m_imgServer._Listening = false;
                    m_imgServer.CloseConnection(this);
                }
                catch (Exception ex)
                {
                    log(ex.Message);
                }
            }
            
            try
            {
                // _Running is cleared first so the button reads start even if a later device call
                // throws.
                _Running = false;
                m_timer.Stop();
                // Lets pending window messages run after the timer stops and before the device is
                // stopped and its handles released.
                Application.DoEvents();

                if (!m_videoOCX.AVISaveFrameClose())
                {
                    log(m_videoOCX.GetLastErrorString());
                }
                if (!m_videoOCX.Stop())
                {
                    log(m_videoOCX.GetLastErrorString());
                }
                if (m_iImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iImageHandle);
                    m_iImageHandle = 0;
                }
                if (m_iGrayImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iGrayImageHandle);
                    m_iGrayImageHandle = 0;
                }
                if (m_iMotionImageHandle != 0)
                {
                    m_videoOCX.ReleaseImageHandle(m_iMotionImageHandle);
                    m_iMotionImageHandle = 0;
                }
                if (!m_videoOCX.Close())
                {
                    log(m_videoOCX.GetLastErrorString());
                }
            }
            catch (Exception ex)
            {
                log("Stop capturer error: \r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Capture must return a positive value for anything to happen; otherwise the tick does
        /// nothing. Any exception is logged and the timer keeps running.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            try 
            {
                if (m_videoOCX.Capture(m_iImageHandle) > 0)
                {
                    bool bMotion = false;
                    // Analysis runs while the current file has no detection, or on every frame
                    // while detection display is on.
                    if (!m_bMotionDetected || m_bShowMotionDetection)
                    {
                        if (m_bGrabColorFrame)
                        {
                            m_videoOCX.ToGray(m_iImageHandle, m_iGrayImageHandle);
                            bMotion = m_videoOCXTools.Motion(m_iGrayImageHandle, m_iMotionImageHandle);
                        }
                        else
                        {
                            bMotion = m_videoOCXTools.Motion(m_iImageHandle, m_iMotionImageHandle);
                        }

                        int iWidth = m_videoOCX.GetImageWidth(m_iMotionImageHandle);
                        int iHeight = m_videoOCX.GetImageHeight(m_iMotionImageHandle);
                        // Example: width 320, X 10, W 0 gives 10 + 320 = 330, which exceeds 320,
                        // so X2 = 320; with W 100, 110 fits and X2 = 110.
                        if (iWidth < m_iMotionDetectionX + (m_iMotionDetectionW <= 0 ? iWidth : m_iMotionDetectionW))
                            m_iMotionX2 = iWidth;
                        else
                            m_iMotionX2 = m_iMotionDetectionX + (m_iMotionDetectionW <= 0 ? iWidth : m_iMotionDetectionW);
                        if (iHeight < m_iMotionDetectionY + (m_iMotionDetectionH <= 0 ? iHeight : m_iMotionDetectionH))
                            m_iMotionY2 = iHeight;
                        else
                            m_iMotionY2 = m_iMotionDetectionY + (m_iMotionDetectionH <= 0 ? iHeight : m_iMotionDetectionH);
                    }

                    // The threshold is compared only when Motion reported change for this frame.
                    if (!m_bMotionDetected)
                    {
                        if (bMotion)
                        {
                            long lIndex = m_videoOCXTools.SumArea(m_iMotionImageHandle,
                                m_iMotionDetectionX,
                                m_iMotionDetectionY,
                                m_iMotionX2,
                                m_iMotionY2);
                            if (m_lMotionValue == -1)
                            {
                                m_lMotionValue = lIndex;
                            }
                            else if (Math.Abs(m_lMotionValue - lIndex) > m_lMotionDetectionIndex)
                            {
                                // Example: reference 50000, new sum 62000, index 10000: difference
                                // 12000 exceeds 10000, so motion is flagged, the deadline becomes
                                // now plus the delay minutes, and 62000 becomes the reference.
                                if (m_bShowMotionDetection)
                                {
                                    BackColor = Color.Red;
                                    log("Motion detection index = " + Math.Abs(m_lMotionValue - lIndex).ToString() + " [" + lIndex.ToString() + " <> " + m_lMotionValue.ToString() + "]");
                                }
                                m_bMotionDetected = true;
                                m_dtMotionDetectionDelayTime = DateTime.Now.AddMinutes(m_iMotionDetectionDelayMin);
                                m_lMotionValue = lIndex;
                            }
                        }
                    }

                    // Lines are drawn until the first null or empty string; line i sits at y = i
                    // times the font size.
                    if (m_txtServer != null && m_txtServer._Listening)
                    {
                        string[] astrStat = m_txtServer.GetStrings();
                        for (int i = 0; i < astrStat.Length; i++)
                        {
                            if (astrStat[i] == null || astrStat[i].Length == 0)
                                break;
                            if (m_bFontFrame)
                            {
                                m_videoOCXTools.SetTextStyle(m_iImageHandle, "Arial", m_txtServer._FontSize, 0, 0, 0);
                                m_videoOCXTools.DrawText(m_iImageHandle, astrStat[i], 11, 1 + i * m_txtServer._FontSize);
                                m_videoOCXTools.DrawText(m_iImageHandle, astrStat[i], 9, -1 + i * m_txtServer._FontSize);
                                m_videoOCXTools.DrawText(m_iImageHandle, astrStat[i], 11, -1 + i * m_txtServer._FontSize);
                                m_videoOCXTools.DrawText(m_iImageHandle, astrStat[i], 9, 1 + i * m_txtServer._FontSize);
                            }
                            m_videoOCXTools.SetTextStyle(m_iImageHandle, "Arial", m_txtServer._FontSize, 255, 255, 255);
                            m_videoOCXTools.DrawText(m_iImageHandle, astrStat[i], 10, 0 + i * m_txtServer._FontSize);
                        }
                    }
                    else
                    {
                        // Without a listening text server the frame carries the date and time
                        // instead.
                        m_videoOCXTools.DrawDateTime(m_iImageHandle, 10, 10);
                    }

                    if (_Preview)
                    {
                        // The old image is disposed only after the new one is assigned, so the
                        // picture box does not hold a disposed bitmap.
                        Image imgPrevious = pbxPreview.Image;
                        if (m_bShowMotionDetection)
                        {
                            // The rectangle is drawn into the motion image, so sent and saved
                            // frames, which use the main handle, do not carry it.
                            m_videoOCXTools.DrawRectangle(m_iMotionImageHandle, m_iMotionDetectionX, m_iMotionDetectionY, m_iMotionX2-1, m_iMotionY2-1, 255, 0, 0);
                            pbxPreview.Image = m_videoOCX.ToPicture(m_iMotionImageHandle);
                        }
                        else
                        {
                            pbxPreview.Image = m_videoOCX.ToPicture(m_iImageHandle);
                        }
                        if (imgPrevious != null)
                            imgPrevious.Dispose();
                    }

                    // Frames are skipped while a previous send is in progress; the bitmap is
                    // disposed once SendImage returns.
                    if (_SendVideo && m_imgServer != null && !m_imgServer._Sending)
                    {
                        Image bmp = m_videoOCX.ToPicture(m_iImageHandle);
                        m_imgServer.SendImage(bmp);
                        bmp.Dispose();
                    }

                    if (_SaveVideo)
                    {
                        // NewAvi reports true on the first saved frame and whenever the minute
                        // changes.
                        if (NewAvi())
                        {
                            /// end of previous file
                            if (m_bAVISaving)
                            {
                                if (!m_videoOCX.AVISaveFrameClose())
                                {
                                    log(m_videoOCX.GetLastErrorString());
                                }
                                else
                                {
                                    // Deletes the file just closed if it saw no motion and the
                                    // deadline passed over a minute ago; example: detection at
                                    // 10:00:30 with a 1-minute delay sets 10:01:30, so deletion
                                    // starts after 10:02:30.
                                    if (!m_bMotionDetected && DateTime.Now > m_dtMotionDetectionDelayTime.AddMinutes(1))
                                    {
                                        try
                                        {
                                            File.Delete(m_strSavedAVIFileName);
                                        }
                                        catch (Exception ex)
                                        {
                                            log(ex.Message);
                                        }
                                    }
                                    // Each file starts with no reference and no detection.
                                    m_lMotionValue = -1;
                                    m_bMotionDetected = false;
                                    // Green means the detection deadline has passed, yellow that a
                                    // recent detection is still within its delay.
                                    if (DateTime.Now > m_dtMotionDetectionDelayTime)
                                    {
                                        if (m_bShowMotionDetection)
                                            BackColor = Color.Green;
                                    }
                                    else
                                    {
                                        if (m_bShowMotionDetection)
                                            BackColor = Color.Yellow;
                                    }
                                }
                                m_bAVISaving = false;
                            }
                            else
                            {
                                /// first run
                                if (!m_bCompressionSet)
                                {
                                    // An empty format opens the compression dialog; the flag is
                                    // set even after an unknown format, so neither is retried.
                                    if (_CompressionFormat.Length == 0)
                                    {
                                        m_videoOCX.AVISaveFrameShowCompressionDlg(m_iImageHandle);
                                    }
                                    else if (!m_videoOCX.AVISaveFrameSetCompression(m_iImageHandle, _CompressionFormat, _Quality))
                                    {
                                        log("Unknown compression format: " + _CompressionFormat);
                                    }
                                    m_bCompressionSet = true;
                                }
                            }
                            /// start new file
                            m_videoOCX.AVISaveFrameSetFps(m_iAviFrameRate);
                            // On failure m_bAVISaving stays false, so no frames are added until
                            // the next minute's file opens.
                            if (!m_videoOCX.AVISaveFrameInit(m_strNewAVIFileName, m_iImageHandle, false))
                            {
                                log(m_videoOCX.GetLastErrorString());
                            }
                            else
                            {
                                m_bAVISaving = true;
                            }
                        }
                        else if (m_bAVISaving)
                        {
                            // Frames in the same minute are appended to the open file.
                            m_videoOCX.AVISaveFrameAdd(m_iImageHandle);
                        }
                    }
                    else if (m_bAVISaving)
                    {
                        // Saving switched off outside the setter: the open file is closed here.
                        if (!m_videoOCX.AVISaveFrameClose())
                        {
                            log(m_videoOCX.GetLastErrorString());
                        }
                        m_bAVISaving = false;
                    }
                }
            }
            catch (Exception ex)
            {
                log(ex.Message);
            }
        }

        /// <summary>
        /// Updates the window title on every call, and rolls over when the stored time is unset or
        /// its minute differs. At 14:05 the name ends in _14_05.avi inside a year_month_day folder.
        /// </summary>
        private bool NewAvi()
        {
            DateTime dtNow = DateTime.Now;
            this.Text = "VideoGrabber " + dtNow.ToLongTimeString();

            if (m_dtAVIFileTime == DateTime.MinValue || dtNow.Minute != m_dtAVIFileTime.Minute)
            {
                // A folder creation failure is only logged; the file name is still generated.
                string strFullPath = Path.Combine(m_strSavePath, dtNow.Year.ToString() + "_" + dtNow.Month.ToString("D2") + "_" + dtNow.Day.ToString("D2"));
                if (!Directory.Exists(strFullPath))
                {
                    try
                    {
                        Directory.CreateDirectory(strFullPath);
                    }
                    catch (Exception ex)
                    {
                        log("Create directory problem:\r\n" + ex.Message);
                    }
                }
                // The outgoing name moves to m_strSavedAVIFileName, which the tick deletes when
                // the closed file saw no motion.
                m_strSavedAVIFileName = m_strNewAVIFileName;
                m_strNewAVIFileName = Path.Combine(strFullPath, dtNow.Year.ToString() + "_" + dtNow.Month.ToString("D2") + "_" + dtNow.Day.ToString("D2")
                    + "_" + dtNow.Hour.ToString("D2") + "_" + dtNow.Minute.ToString("D2") + ".avi");
                m_dtAVIFileTime = dtNow;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles capture; Start and Stop update the caption through _Running.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (_Running)
            {
                Stop();
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// The property setters also change the button captions and, for preview, the control's
        /// preview state.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            _Preview = !_Preview;
        }

        private void btnSendImage_Click(object sender, EventArgs e)
        {
            _SendVideo = !_SendVideo;
        }

        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            _SaveVideo = !_SaveVideo;
        }

        /// <summary>
        /// Toggles detection display; while on, the tick also keeps analysing after a detection.
        /// </summary>
        private void btnMotion_Click(object sender, EventArgs e)
        {
            m_bShowMotionDetection = !m_bShowMotionDetection;
        }

        private void btInfo_Click(object sender, EventArgs e)
        {
            m_videoOCX.ShowInfoDlg();
        }

        /// <summary>
        /// Stops capture if running, forces mode 0, waits, reinitialises, shows the format dialog
        /// and closes the device; Start then reinitialises and allocates fresh handles.
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            bool bRunning = _Running;
            if (bRunning)
            {
                Stop();
            }
            if (m_videoOCX.Mode == 1)
            {
                m_videoOCX.Mode = 0;
            }
            Thread.Sleep(1000);
            m_videoOCX.Init();
            m_videoOCX.ShowFormatDlg();
            m_videoOCX.Close();
            if (bRunning)
            {
                Start();
            }
        }

        /// <summary>
        /// Same sequence as the format button, but shows the source dialog and then the driver
        /// dialog.
        /// </summary>
        private void btnSource_Click(object sender, EventArgs e)
        {
            bool bRunning = _Running;
            if (bRunning)
            {
                Stop();
            }
            Thread.Sleep(1000);
            m_videoOCX.Init();
            m_videoOCX.ShowSourceDlg();
            m_videoOCX.ShowDriverDlg();
            m_videoOCX.Close();
            if (bRunning)
            {
                Start();
            }
        }

        /// <summary>
        /// A client connecting turns sending on, and losing it turns sending off.
        /// </summary>
        private void m_imgServer_OnConnection(object sender, EventArgs e)
        {
            log("imgServer - client connected");
            _SendVideo = true;
        }

        private void m_imgServer_OnLostConnection(object sender, EventArgs e)
        {
            log("imgServer - client disconnected");
            _SendVideo = false;
        }

        private void m_txtServer_OnConnection(object sender, EventArgs e)
        {
            log("txtServer - client connected");
        }

        private void m_txtServer_OnLostConnection(object sender, EventArgs e)
        {
            log("txtServer - client disconnected");
        }

        /// <summary>
        /// Rebuilds the whole log text each call, then moves the caret to the end and scrolls so
        /// the newest line shows.
        /// </summary>
        private void log(string p_strInfo)
        {
            rtbKomunikat.Text = rtbKomunikat.Text + DateTime.Now.ToString() + " -> " + p_strInfo + "\r\n";
            rtbKomunikat.Select(rtbKomunikat.Text.Length, 0);
            rtbKomunikat.ScrollToCaret();
        }

        public string _CompressionFormat
        {
            get { return m_strCompressionFormat; }
            set { m_strCompressionFormat = value; }
        }

        /// <summary>
        /// Values outside 1 to 100 are ignored.
        /// </summary>
        public int _Quality
        {
            get { return m_iQuality; }
            set 
            {
                if (value > 0 && value <= 100)
                {
                    m_iQuality = value;
                }
            }
        }

        public int _AviFrameRate
        {
            get { return m_iAviFrameRate; }
            set
            {
                if (value > 0 && value <= 25)
                {
                    m_iAviFrameRate = value;
                }
            }
        }

        /// <summary>
        /// Integer division both ways: 7 frames per second gives 142 ms, read back as 7; 30 gives
        /// 33 ms, which Start raises to 40.
        /// </summary>
        public int _PreviewFrameRate
        {
            get { return 1000 / m_iCaptureIntervalMilliseconds; }
            set
            {
                m_iCaptureIntervalMilliseconds = 1000 / value;
            }
        }

        /// <summary>
        /// Keeps the start/stop caption in step with the running flag.
        /// </summary>
        public bool _Running
        {
            get { return m_bRunning; }
            set 
            {
                m_bRunning = value;
                if (m_bRunning)
                {
                    btnStartStop.Text = "stop";
                }
                else
                {
                    btnStartStop.Text = "start";
                }
            }
        }

        /// <summary>
        /// The control's preview is switched before the flag is stored.
        /// </summary>
        public bool _Preview
        {
            get { return m_bPreview; }
            set 
            {
                m_videoOCX.SetPreview(value);
                m_bPreview = value;
                if (m_bPreview)
                    btnPreview.Text = "stop preview";
                else
                    btnPreview.Text = "start preview";
            }
        }

        public bool _SendVideo
        {
            get { return m_bSendVideo; }
            set 
            {
                m_bSendVideo = value;
                if (m_bSendVideo)
                    btnSendVideo.Text = "stop send video";
                else
                    btnSendVideo.Text = "start send video";
            }
        }

        /// <summary>
        /// Turning saving off closes an open file and clears the file time, so turning it on again
        /// starts a new file.
        /// </summary>
        public bool _SaveVideo
        {
            get { return m_bSaveVideo; }
            set 
            {
                m_bSaveVideo = value;
                if (m_bSaveVideo)
                {
                    btnSaveFile.Text = "stop save video";
                }
                else
                {
                    btnSaveFile.Text = "start save video";
                    if (m_bAVISaving)
                    {
                        if (!m_videoOCX.AVISaveFrameClose())
                        {
                            log(m_videoOCX.GetLastErrorString());
                        }
                        m_bAVISaving = false;
                    }
                    m_dtAVIFileTime = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// The image is centred, so the offset is half the size difference; example: box 640x470,
        /// image 320x240 gives offset (160,115), and a click at (170,125) shows "10,10", in the
        /// pixel coordinates the detection rectangle uses.
        /// </summary>
        private void pbxPreview_MouseDown(object sender, MouseEventArgs e)
        {
            if (pbxPreview.Image == null)
                return;
            Point ptOffset = new Point((pbxPreview.Width - pbxPreview.Image.Width) / 2, (pbxPreview.Height - pbxPreview.Image.Height) / 2);
            MessageBox.Show((e.X - ptOffset.X).ToString() + "," + (e.Y - ptOffset.Y).ToString());
        }

        /// <summary>
        /// Settings are read only in FrmMain_Load, so changes saved by the dialog take effect after
        /// a restart.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            FrmConfig frmConfig = new FrmConfig();
            if (frmConfig.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("Please restart application to activete new settings.");
            }
            frmConfig.Dispose();
        }
    }
}
