/*
 * Builds the main window of a music player, which plays files chosen from a dialog, dropped on the
 * window, passed on the command line, or picked from a library held in a SQLite table. At start-up
 * the constructor shows a splash on a second thread, sets up Bass, reads config.conf and the
 * language file, and builds an artist and album tree from a cached copy of the table. Clicking a
 * tree node fills the song list, and a double click looks up that title's row and hands its path
 * to PlaySong. A one-second timer updates the time labels and seek bar, and when playback has
 * ended it moves on to the next list entry. The cached DataTable, the node slot arrays,
 * sOpenedSong and sCurrArtist are shared by these steps, so the tree must be built before the list
 * or playback by title can work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PriveLio;
using PriveLio.SQLite;
using System.IO;
using PriveLio.Logging;
using PriveLio.Audio;
using PriveLio.SkinLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.AddOn.Ogg;
using Un4seen.Bass.AddOn.Enc;
using Un4seen.Bass.AddOn.Flac;
using Un4seen.Bass.AddOn.Aac;
using Un4seen.Bass.AddOn.Mix;
using PriveLio.Messenger;

using System.Threading;
using System.Runtime.CompilerServices;

namespace SelbeTia
{
    /// <summary>
    /// Owns the player engine, the database connection and the UI, and all work runs through its
    /// event handlers on the UI thread, except ShowSplash.
    /// </summary>
    public class FormMain : Form
    {
        #region Constructor
        /// <summary>
        /// The order of steps matters: LoadConfig sets the connection string and language loader,
        /// InitSQL binds the command to that connection, InitLanguage reads from the loader, and
        /// ShowArtistList runs queries through the command.
        /// </summary>
        public FormMain()
        {

            // One log file is kept per day, named with the day.month.year date, so a second start
            // on the same day writes to the same file.
            oLogWriter.StartLog("logs\\player" + DateTime.Now.ToString("dd.MM.yyyy") + ".log", true);
            oLogWriter.WriteLog("---------------------Starting X-Play™---------------------");
            // The splash runs its own modal dialog on a separate thread so that it stays drawn
            // while the slow set-up below blocks this thread.
            oThreadS = new ThreadStart(this.ShowSplash);
            oThread = new Thread(oThreadS);
            oThread.Start();
            InitializeComponent();
            // The form's own Bass set-up (plugins and output device) comes before the player's,
            // which uses the same library.
            InitialBass();
            oPlayer.InitialBass();
            // Runs before the try, so a malformed colour value in config.conf throws out of the
            // constructor rather than being logged.
            LoadConfig();
            sOpenedSong = "";
            this.DoubleBuffered = true;
            try
            {

                InitSQL();
                InitLanguage();
                ShowArtistList();
                // Aborting the splash thread ends its dialog, and ShowSplash closes the window in
                // its finally block.
                oThread.Abort();
                this.Activate();
                this.BringToFront();
                oLogWriter.WriteLog("Init(): finished");
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the window still opens, possibly with an empty
                // tree.
                oLogWriter.WriteLog("Init(): " + ex.Message);
            }
            // Repeated outside the try so the window comes forward even when set-up failed part
            // way.
            this.Activate();
            this.BringToFront();
        }
        #endregion Constructor

        #region Variables
        /// <summary>
        /// Key and value store read from config.conf; LoadConfig reads the colours, opacity, engine
        /// mode and language from it.
        /// </summary>
        private SettingsManager SetMan = new SettingsManager("config.conf");
        /// <summary>
        /// Replaced in LoadConfig by the file named by the UserLanguage setting, so this first
        /// value applies only until then.
        /// </summary>
        private SettingsManager LangLoader = new SettingsManager("language\\Deutsch.lng");
        /// <summary>
        /// Its connection string is set in LoadConfig, and GetData opens and closes it around each
        /// query.
        /// </summary>
        private SQLiteConnection mySqlConnection = new SQLiteConnection();
        private SQLiteDataAdapter mySqlDataAdapter1 = new SQLiteDataAdapter();
        private SQLiteCommand mySqlCommand = new SQLiteCommand();
        private SkinnedButton oButton = new SkinnedButton();
        private FmodKlasse oPlayer = new FmodKlasse();
        private TAG_INFO oTags = new TAG_INFO();
        private ClassMSN oMSN = new ClassMSN();
        private FormGraphics oGraphics = new FormGraphics();
        /// <summary>
        /// Path of the file that PlaySong plays next; every way of starting playback sets this
        /// first.
        /// </summary>
        private string sOpenedSong = "";
        /// <summary>
        /// Normalized name of the artist whose songs GetSongs listed last; the double click lookup
        /// matches rows against it.
        /// </summary>
        private string sCurrArtist = "";
        /// <summary>
        /// Replaced by SetParams with the real command-line arguments, so its initial size has no
        /// effect there.
        /// </summary>
        private string[] sParameter = new string[10000];
        private LogWriting oLogWriter = new LogWriting();
        /// <summary>
        /// Artist nodes by 1-based position in the tree: slot n holds the node at Nodes index n -
        /// 1, and slot 0 stays empty so 0 can mean "not found".
        /// </summary>
        private TreeNode[] oNodeArtists = new TreeNode[10000];
        /// <summary>
        /// Album nodes stored at the table row number that created them, so the array has gaps and
        /// lookups must scan past empty slots.
        /// </summary>
        private TreeNode[] oNodeAlbums = new TreeNode[10000];
        /// <summary>
        /// Cached copy of the whole table, refilled by ShowArtistList; all lookups by row number
        /// read from it and not from the database.
        /// </summary>
        private DataTable oDataTable = new DataTable();
        /// <summary>
        /// Length of the playing file in milliseconds, set by PlaySong and read by the one-second
        /// timer.
        /// </summary>
        private int iDuration;
        /// <summary>
        /// Engine mode from the EngineMode setting, default 2; it is also passed to ToTimeString,
        /// which formats the same way for any value.
        /// </summary>
        private int iMode = 2;
        /// <summary>
        /// Thread that shows the splash; the constructor aborts it once set-up ends.
        /// </summary>
        private Thread oThread;
        private ThreadStart oThreadS;
        #endregion Variables

        #region DesignerUsage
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
            // Only components created through the designer container (timers, tray icon and its
            // menu) are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.openFileDialogMedia = new System.Windows.Forms.OpenFileDialog();
            this.timer1000msUpdateTime = new System.Windows.Forms.Timer(this.components);
            this.panelUnderground = new System.Windows.Forms.Panel();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.trackBarCurrPos = new System.Windows.Forms.TrackBar();
            this.labelCurrTime = new System.Windows.Forms.Label();
            this.labelGesTime = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menüToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerControls = new System.Windows.Forms.SplitContainer();
            this.splitContainerSongDB = new System.Windows.Forms.SplitContainer();
            this.treeViewInterpreten = new System.Windows.Forms.TreeView();
            this.listBoxSongs = new System.Windows.Forms.ListBox();
            this.labelLied = new System.Windows.Forms.Label();
            this.labelCurrPlaying = new System.Windows.Forms.Label();
            this.labelVolume = new System.Windows.Forms.Label();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripTrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1msGraph = new System.Windows.Forms.Timer(this.components);
            this.panelUnderground.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCurrPos)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.splitContainerControls.Panel1.SuspendLayout();
            this.splitContainerControls.Panel2.SuspendLayout();
            this.splitContainerControls.SuspendLayout();
            this.splitContainerSongDB.Panel1.SuspendLayout();
            this.splitContainerSongDB.Panel2.SuspendLayout();
            this.splitContainerSongDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            this.contextMenuStripTrayIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialogMedia
            // 
            this.openFileDialogMedia.FileName = "Music";
            this.openFileDialogMedia.RestoreDirectory = true;
            // 
            // timer1000msUpdateTime
            // 
            this.timer1000msUpdateTime.Interval = 1000;
            this.timer1000msUpdateTime.Tick += new System.EventHandler(this.timer1000msUpdateTime_Tick);
            // 
            // panelUnderground
            // 
            this.panelUnderground.BackColor = System.Drawing.Color.Black;
            this.panelUnderground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelUnderground.Controls.Add(this.splitContainerMain);
            this.panelUnderground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUnderground.Location = new System.Drawing.Point(0, 0);
            this.panelUnderground.Name = "panelUnderground";
            this.panelUnderground.Size = new System.Drawing.Size(685, 427);
            this.panelUnderground.TabIndex = 0;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.AllowDrop = true;
            this.splitContainerMain.Panel1.BackColor = System.Drawing.Color.DimGray;
            this.splitContainerMain.Panel1.Controls.Add(this.trackBarCurrPos);
            this.splitContainerMain.Panel1.Controls.Add(this.labelCurrTime);
            this.splitContainerMain.Panel1.Controls.Add(this.labelGesTime);
            this.splitContainerMain.Panel1.Controls.Add(this.buttonStop);
            this.splitContainerMain.Panel1.Controls.Add(this.buttonPause);
            this.splitContainerMain.Panel1.Controls.Add(this.buttonOpen);
            this.splitContainerMain.Panel1.Controls.Add(this.buttonPlay);
            this.splitContainerMain.Panel1.Controls.Add(this.menuStripMain);
            this.splitContainerMain.Panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerMain.Panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.splitContainerMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainerMain.Panel1.DragOver += new System.Windows.Forms.DragEventHandler(this.splitContainerMain_Panel1_DragOver);
            this.splitContainerMain.Panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.splitContainerMain_Panel1_DragDrop);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerControls);
            this.splitContainerMain.Size = new System.Drawing.Size(685, 427);
            this.splitContainerMain.SplitterDistance = 80;
            this.splitContainerMain.TabIndex = 0;
            // 
            // trackBarCurrPos
            // 
            this.trackBarCurrPos.BackColor = System.Drawing.Color.DimGray;
            this.trackBarCurrPos.Location = new System.Drawing.Point(73, 60);
            this.trackBarCurrPos.Name = "trackBarCurrPos";
            this.trackBarCurrPos.Size = new System.Drawing.Size(282, 45);
            this.trackBarCurrPos.TabIndex = 7;
            this.trackBarCurrPos.Scroll += new System.EventHandler(this.trackBarCurrPos_Scroll);
            // 
            // labelCurrTime
            // 
            this.labelCurrTime.AutoSize = true;
            this.labelCurrTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrTime.Location = new System.Drawing.Point(31, 60);
            this.labelCurrTime.Name = "labelCurrTime";
            this.labelCurrTime.Size = new System.Drawing.Size(36, 20);
            this.labelCurrTime.TabIndex = 6;
            this.labelCurrTime.Text = "Zeit";
            // 
            // labelGesTime
            // 
            this.labelGesTime.AutoSize = true;
            this.labelGesTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGesTime.Location = new System.Drawing.Point(361, 60);
            this.labelGesTime.Name = "labelGesTime";
            this.labelGesTime.Size = new System.Drawing.Size(97, 20);
            this.labelGesTime.TabIndex = 5;
            this.labelGesTime.Text = "Gesamt Zeit";
            // 
            // buttonStop
            // 
            this.buttonStop.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.buttonStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.Location = new System.Drawing.Point(283, 31);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(89, 23);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Text = "STOP";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.buttonPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPause.Location = new System.Drawing.Point(167, 31);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(89, 23);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Text = "PAUSE";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.buttonOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOpen.Location = new System.Drawing.Point(501, 32);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(113, 30);
            this.buttonOpen.TabIndex = 1;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonPlay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.buttonPlay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlay.Location = new System.Drawing.Point(45, 32);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(92, 21);
            this.buttonPlay.TabIndex = 0;
            this.buttonPlay.Text = "PLAY";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.menuStripMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.menuStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menüToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.ansichtToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(685, 24);
            this.menuStripMain.TabIndex = 8;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // menüToolStripMenuItem
            // 
            this.menüToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.menüToolStripMenuItem.Name = "menüToolStripMenuItem";
            this.menüToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.menüToolStripMenuItem.Text = "Menü";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ansichtToolStripMenuItem
            // 
            this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showSpectrumToolStripMenuItem});
            this.ansichtToolStripMenuItem.Enabled = false;
            this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
            this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.ansichtToolStripMenuItem.Text = "Ansicht";
            // 
            // showSpectrumToolStripMenuItem
            // 
            this.showSpectrumToolStripMenuItem.Name = "showSpectrumToolStripMenuItem";
            this.showSpectrumToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.showSpectrumToolStripMenuItem.Text = "Show Spectrum";
            this.showSpectrumToolStripMenuItem.Click += new System.EventHandler(this.showSpectrumToolStripMenuItem_Click);
            // 
            // splitContainerControls
            // 
            this.splitContainerControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControls.IsSplitterFixed = true;
            this.splitContainerControls.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControls.Name = "splitContainerControls";
            this.splitContainerControls.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerControls.Panel1
            // 
            this.splitContainerControls.Panel1.Controls.Add(this.splitContainerSongDB);
            // 
            // splitContainerControls.Panel2
            // 
            this.splitContainerControls.Panel2.BackColor = System.Drawing.Color.DimGray;
            this.splitContainerControls.Panel2.Controls.Add(this.labelLied);
            this.splitContainerControls.Panel2.Controls.Add(this.labelCurrPlaying);
            this.splitContainerControls.Panel2.Controls.Add(this.labelVolume);
            this.splitContainerControls.Panel2.Controls.Add(this.trackBarVolume);
            this.splitContainerControls.Panel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.splitContainerControls.Size = new System.Drawing.Size(685, 343);
            this.splitContainerControls.SplitterDistance = 254;
            this.splitContainerControls.TabIndex = 0;
            // 
            // splitContainerSongDB
            // 
            this.splitContainerSongDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSongDB.IsSplitterFixed = true;
            this.splitContainerSongDB.Location = new System.Drawing.Point(0, 0);
            this.splitContainerSongDB.Name = "splitContainerSongDB";
            // 
            // splitContainerSongDB.Panel1
            // 
            this.splitContainerSongDB.Panel1.Controls.Add(this.treeViewInterpreten);
            // 
            // splitContainerSongDB.Panel2
            // 
            this.splitContainerSongDB.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.splitContainerSongDB.Panel2.Controls.Add(this.listBoxSongs);
            this.splitContainerSongDB.Size = new System.Drawing.Size(685, 254);
            this.splitContainerSongDB.SplitterDistance = 307;
            this.splitContainerSongDB.SplitterWidth = 1;
            this.splitContainerSongDB.TabIndex = 0;
            // 
            // treeViewInterpreten
            // 
            this.treeViewInterpreten.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.treeViewInterpreten.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewInterpreten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewInterpreten.HideSelection = false;
            this.treeViewInterpreten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.treeViewInterpreten.Location = new System.Drawing.Point(0, 0);
            this.treeViewInterpreten.Margin = new System.Windows.Forms.Padding(0);
            this.treeViewInterpreten.Name = "treeViewInterpreten";
            this.treeViewInterpreten.Size = new System.Drawing.Size(307, 254);
            this.treeViewInterpreten.TabIndex = 1;
            this.treeViewInterpreten.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewInterpreten_NodeMouseClick);
            // 
            // listBoxSongs
            // 
            this.listBoxSongs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.listBoxSongs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxSongs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSongs.FormattingEnabled = true;
            this.listBoxSongs.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listBoxSongs.Location = new System.Drawing.Point(0, 0);
            this.listBoxSongs.Name = "listBoxSongs";
            this.listBoxSongs.Size = new System.Drawing.Size(377, 247);
            this.listBoxSongs.Sorted = true;
            this.listBoxSongs.TabIndex = 0;
            this.listBoxSongs.DoubleClick += new System.EventHandler(this.listBoxSongs_DoubleClick);
            // 
            // labelLied
            // 
            this.labelLied.AutoSize = true;
            this.labelLied.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLied.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelLied.Location = new System.Drawing.Point(201, 28);
            this.labelLied.Name = "labelLied";
            this.labelLied.Size = new System.Drawing.Size(55, 20);
            this.labelLied.TabIndex = 3;
            this.labelLied.Text = "Song: ";
            // 
            // labelCurrPlaying
            // 
            this.labelCurrPlaying.AutoSize = true;
            this.labelCurrPlaying.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrPlaying.Location = new System.Drawing.Point(262, 28);
            this.labelCurrPlaying.Name = "labelCurrPlaying";
            this.labelCurrPlaying.Size = new System.Drawing.Size(22, 20);
            this.labelCurrPlaying.TabIndex = 2;
            this.labelCurrPlaying.Text = " - ";
            // 
            // labelVolume
            // 
            this.labelVolume.AutoSize = true;
            this.labelVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.labelVolume.Location = new System.Drawing.Point(32, 39);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(76, 17);
            this.labelVolume.TabIndex = 1;
            this.labelVolume.Text = "- Volume +";
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.BackColor = System.Drawing.Color.DimGray;
            this.trackBarVolume.Location = new System.Drawing.Point(12, 3);
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Size = new System.Drawing.Size(125, 45);
            this.trackBarVolume.TabIndex = 0;
            this.trackBarVolume.TickFrequency = 10;
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarVolume.Value = 100;
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.BalloonTipText = "X-Play™";
            this.notifyIconMain.BalloonTipTitle = "X-Play™";
            this.notifyIconMain.ContextMenuStrip = this.contextMenuStripTrayIcon;
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Tag = "X-Play™";
            this.notifyIconMain.Text = "X-Play™";
            this.notifyIconMain.Visible = true;
            this.notifyIconMain.DoubleClick += new System.EventHandler(this.notifyIconMain_DoubleClick);
            // 
            // contextMenuStripTrayIcon
            // 
            this.contextMenuStripTrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator2,
            this.nextToolStripMenuItem,
            this.previousToolStripMenuItem,
            this.toolStripSeparator3,
            this.settingsToolStripMenuItem1,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem1});
            this.contextMenuStripTrayIcon.Name = "contextMenuStripTrayIcon";
            this.contextMenuStripTrayIcon.Size = new System.Drawing.Size(153, 198);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.playToolStripMenuItem.Text = "Play";
            this.playToolStripMenuItem.Click += new System.EventHandler(this.playToolStripMenuItem_Click);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseToolStripMenuItem.Text = "Pause";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.nextToolStripMenuItem.Text = "Next";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
            // 
            // previousToolStripMenuItem
            // 
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.previousToolStripMenuItem.Text = "Previos";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.settingsToolStripMenuItem1.Text = "Settings";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // timer1msGraph
            // 
            this.timer1msGraph.Interval = 5;
            this.timer1msGraph.Tick += new System.EventHandler(this.timer1msGraph_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 427);
            this.Controls.Add(this.panelUnderground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "X-Play™";
            this.TransparencyKey = System.Drawing.Color.Lime;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.panelUnderground.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCurrPos)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.splitContainerControls.Panel1.ResumeLayout(false);
            this.splitContainerControls.Panel2.ResumeLayout(false);
            this.splitContainerControls.Panel2.PerformLayout();
            this.splitContainerControls.ResumeLayout(false);
            this.splitContainerSongDB.Panel1.ResumeLayout(false);
            this.splitContainerSongDB.Panel2.ResumeLayout(false);
            this.splitContainerSongDB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            this.contextMenuStripTrayIcon.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        private System.Windows.Forms.Panel panelUnderground;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialogMedia;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonStop;
        /// <summary>
        /// Ticks once a second while a song plays; started by StartTimer and stopped by pause, stop
        /// and the end of the list.
        /// </summary>
        private System.Windows.Forms.Timer timer1000msUpdateTime;
        private System.Windows.Forms.Label labelCurrTime;
        private System.Windows.Forms.Label labelGesTime;
        private System.Windows.Forms.TrackBar trackBarCurrPos;
        private System.Windows.Forms.SplitContainer splitContainerControls;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.Label labelCurrPlaying;
        private System.Windows.Forms.Label labelLied;
        private System.Windows.Forms.ToolStripMenuItem menüToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainerSongDB;
        private System.Windows.Forms.TreeView treeViewInterpreten;
        private System.Windows.Forms.ListBox listBoxSongs;
        private System.Windows.Forms.NotifyIcon notifyIconMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTrayIcon;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSpectrumToolStripMenuItem;
        /// <summary>
        /// Set to a 5 ms interval in InitializeComponent; each tick pushes player sample data to
        /// the spectrum window.
        /// </summary>
        private System.Windows.Forms.Timer timer1msGraph;
        #endregion Designer Usage

        #region Init
        /// <summary>
        /// Setzt die Parameter beim Start der Form.
        /// Der Erste Parameter im Array ist der Dateipfad.
        /// </summary>
        public void SetParams()
        {
            // Element 0 is the program's own path, so a file to play is expected in element 1.
            sParameter = Environment.GetCommandLineArgs();
            oLogWriter.WriteLog("SetParams(): Length:" + sParameter.Length);
            for (int i = 0; i < sParameter.Length; i++)
            {
                oLogWriter.WriteLog(i + ": " + sParameter[i]);
            }
            try
            {
                // With no argument beyond the program path, nothing is opened and the player
                // starts idle.
                if (sParameter != null && sParameter.Length > 1)
                {
                    if (sParameter[1] != "" && sParameter[1] != null)
                    {
                        oLogWriter.WriteLog("SetParams(): Command:" + sParameter[1]);
                        sOpenedSong = sParameter[1];
                        // Plays the argument at once through the same handler as the Play button.
                        buttonPlay_Click(new object(), new EventArgs());
                    }
                    else
                    {
                        // An empty argument is stored but not played.
                        sOpenedSong = sParameter[1];
                    }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("SetParams(): " + ex.Message);
            }
        }

        /// <summary>
        /// Initialisiert die Bass.Net-Lib.
        /// Da die FMOD-Lib nur die wav- und mp3-Dateien abspieleln kann.
        /// </summary>
        public void InitialBass()
        {
            // Registers the Bass.Net wrapper, then loads every codec plugin found in the codecs
            // folder so the formats they add can be decoded.
            BassNet.Registration("player@mail.example", "YOUR_REGISTRATION_KEY");
            Bass.BASS_PluginLoadDirectory("codecs");
            // Device -1 selects the system's default output device, opened at 44100 Hz.
            Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero, null);
        }
        #endregion Init

        #region Events

#region Button Events
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // A new start clears the pause highlight, since the button's colour is the only sign
            // of the paused state.
            this.buttonPause.BackColor = this.panelUnderground.BackColor;
            PlaySong();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog leaves sOpenedSong and any playing song as they were.
                if (openFileDialogMedia.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                sOpenedSong = openFileDialogMedia.FileName;
                // Paths are stored with backslashes only, so a path using forward slashes is
                // rewritten before it is played.
                sOpenedSong = sOpenedSong.Replace("/", "\\");
                oLogWriter.WriteLog("buttonOpen_Click(): " + sOpenedSong);
                oLogWriter.WriteLog("buttonOpen_Click(): File opened succsessfull");
                this.buttonPause.BackColor = this.panelUnderground.BackColor;
                PlaySong();
            }
            catch (Exception ex)
            {
                this.buttonPause.BackColor = this.panelUnderground.BackColor;
                oLogWriter.WriteLog("buttonOpen_Click(): " + ex.Message);
            }
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            // Records whether a song was playing before Pause is called, so the state after the
            // call tells which case happened.
            bool bPaused = oPlayer.IsPlaying();

            oPlayer.Pause();
            // Not playing after the call but playing before means it was just paused; not playing
            // both times means nothing was loaded, and the button is left unchanged.
            if (!oPlayer.IsPlaying())
            {
                if (bPaused)
                {
                    this.timer1000msUpdateTime.Stop();
                    oMSN.SetMessengerTrack("Song", "Paused");
                    this.buttonPause.BackColor = System.Drawing.Color.Orange;
                }
            }
            else
            {
                // Playing after the call means Pause resumed a paused song, so the timer and
                // status return to the track.
                this.timer1000msUpdateTime.Start();
                oMSN.SetMessengerTrack(this.oTags.artist, this.oTags.title);
                this.buttonPause.BackColor = this.panelUnderground.BackColor;
            }
            // StartTimer starts the timer again only if a song is playing, so after a pause it
            // stays stopped.
            StartTimer();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Stop puts every display back to its idle value: position 0, "0:0" time, no song name
            // and the plain title.
            this.oPlayer.Stop();
            this.timer1000msUpdateTime.Stop();
            this.trackBarCurrPos.Value = 0;
            this.buttonPause.BackColor = this.panelUnderground.BackColor;
            this.labelCurrTime.Text = "0:0";
            this.labelCurrPlaying.Text = " - ";
            this.notifyIconMain.Tag = "X-Play™";
            this.notifyIconMain.Text = "X-Play™";
            this.Text = "X-Play™";
            oMSN.CleanStatus();
        }
#endregion Button Events

#region TimerEvents
        private void timer1000msUpdateTime_Tick(object sender, EventArgs e)
        {
            // Pause and Stop both stop this timer, so reaching the other branch means the song
            // ended on its own while the timer ran.
            if (oPlayer.IsPlaying())
            {
                // For example, iDuration 245000 shows as "4:5", since seconds are not padded to
                // two digits.
                labelGesTime.Text = ToTimeString(iDuration, iMode);
                int Pos = oPlayer.GetCurrentPosition();
                labelCurrTime.Text = ToTimeString(Pos, iMode);
                // The seek bar works in whole seconds while the player reports milliseconds. For
                // example, a duration of 245000 sets Maximum to 245; a position past it stays at
                // Maximum.
                this.trackBarCurrPos.Maximum = iDuration / 1000;
                trackBarCurrPos.TickFrequency = 10;
                this.trackBarCurrPos.Value = Math.Min(Pos / 1000, this.trackBarCurrPos.Maximum);
                this.trackBarCurrPos.Update();
            }
            else
            {
                // When a song ends, the list moves to the next entry; PlayNextSong calls Stop
                // after the last entry, which also stops this timer.
                if (this.listBoxSongs.Items.Count >= 1)
                {
                    PlayNextSong();
                }
                else
                {
                    this.timer1000msUpdateTime.Stop();
                }
            }
        }
#endregion TimerEvents

#region ScrollEvents
        private void trackBarCurrPos_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Only a scroll made while the bar has focus or holds the mouse seeks, so that Value
                // updates from the timer do not seek. The bar's seconds go back to milliseconds, so
                // 90 seeks to 90000.
                if (this.trackBarCurrPos.Focused || this.trackBarCurrPos.Capture)
                {
                    this.oPlayer.SetCurrentposition(this.trackBarCurrPos.Value * 1000);
                }
            }
            catch (Exception ex)
            {
                this.oLogWriter.WriteLog("CurrPos_Scroll(): " + ex.Message);
            }
        }

        private void trackBarVolume_Scroll(object sender, EventArgs e)
        {
            try
            {
                // The slider runs from 0 to 100, as set in InitializeComponent, and the value is
                // passed to the player unchanged; PlaySong passes it again for each new song.
                this.oPlayer.SetLautstärke(trackBarVolume.Value);
            }
            catch (Exception ex)
            {
                this.oLogWriter.WriteLog("BarVolume_Scroll(): " + ex.Message);
            }
        }
#endregion ScrollEvents

#region ToolStripMenuEvents
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FormMain_FormClosed also finishes the log, so closing through this item finishes it
            // twice.
            oLogWriter.FinishLog();
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the player window stays blocked until it closes.
            AboutBoxMain abb = new AboutBoxMain();
            abb.ShowDialog();
            abb.Dispose();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the window closes, so the status set through oMSN is cleared and the
            // tray icon is removed rather than left behind in the notification area.
            oMSN.CleanStatus();
            oLogWriter.FinishLog();
            notifyIconMain.Visible = false;
        }

        private void splitContainerMain_Panel1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first of several dropped files is played; anything that is not a file
                // list makes the cast or index throw, which is logged.
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                sOpenedSong = s[0];
                PlaySong();
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("splitContainerMain_Panel1_DragDrop(): " + ex.Message);
            }
        }

        private void splitContainerMain_Panel1_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Only file drops show the copy cursor, so other dragged data cannot be dropped
                // here.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("plitContainerMain_Panel1_DragOver(): " + ex.Message);
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog can change the database, colours, opacity and engine mode, so
            // everything that depends on them is reloaded afterwards.
            FormSettings fs = new FormSettings();
            try
            {
                // A result of Abort from the settings dialog means this window should end.
                if (fs.ShowDialog() == DialogResult.Abort)
                {
                    // A new X-Play was started for the engine change, so this one closes.
                    this.Close();
                    return;
                }
                // The dialog gives transparency as a percentage, so 80 sets Opacity to 0.8.
                this.Opacity = fs.GetTransparency() * 0.01;
                LoadConfig();
                fs.Dispose();
                // The artist tree is rebuilt after settings close, from the database as it is now.
                ShowArtistList();
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("settingsToolStripMenuItem_Click(): " + ex.Message);
            }
        }

        private void listBoxSongs_DoubleClick(object sender, EventArgs e)
        {
            // The list shows only titles, so the path is found by scanning the cached rows for an
            // active row with this title and the current artist.
            string SongName = listBoxSongs.Text;
            object[] oNodes = new object[10];
            try
            {
                // Rows past the end of the table come back with a null ID and are skipped, so the
                // scan runs through all 9999 row numbers when nothing matches; with duplicate
                // titles the first row wins.
                for (int i = 1; i < 10000; i++)
                {

                    oNodes = GetData(null, i);
                    // Both sides are normalized with CheckForCaseSens, since the list and
                    // sCurrArtist hold normalized text while the table holds raw text.
                    if ((oNodes != null) && (oNodes[0] != null) && (oNodes[1].ToString() != "!active") && (SongName.CompareTo(CheckForCaseSens(oNodes[2].ToString())) == 0) && (CheckForCaseSens(oNodes[4].ToString()).CompareTo(sCurrArtist) == 0))
                    {
                        sOpenedSong = oNodes[5].ToString();
                        buttonPlay_Click(new object(), new EventArgs());
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("listBoxSongs_DoubleClick(): " + ex.Message);
            }
        }

        private void playToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonPlay_Click(new object(), new EventArgs());
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonPause_Click(new object(), new EventArgs());
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonStop_Click(new object(), new EventArgs());
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void nextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayNextSong();
        }

        private void previousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PlayPreviousSong();
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            try
            {
                // A minimized window leaves the taskbar, and the tray icon is then the way back
                // through its double click.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.ShowInTaskbar = false;
                }
                else
                {
                    this.ShowInTaskbar = true;
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("FormMain_Resize(): " + ex.Message);
            }
        }

        private void notifyIconMain_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Restores a minimized window; FormMain_Resize then shows it in the taskbar again.
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("notifyIconMain_DoubleClick(): " + ex.Message);
            }
        }

        private void treeViewInterpreten_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The list is cleared first, so a failed lookup leaves it empty rather than showing
            // the previous artist.
            this.listBoxSongs.Items.Clear();
            try
            {
                int iIndex;
                string sAlbum;
                // A top-level node is an artist, whose slot is Nodes index + 1; for example, the
                // second artist (Index 1) reads slot 2 of oNodeArtists.
                if (e.Node.Parent == null)
                {
                    iIndex = e.Node.Index + 1;
                    sAlbum = "";
                }
                else
                {
                    sAlbum = e.Node.Text;
                    iIndex = e.Node.Parent.Index + 1;
                    // A node with the text "Load" is treated like the artist node and lists all of
                    // that artist's songs.
                    if (sAlbum == "Load")
                        sAlbum = "";
                }
                GetSongs(iIndex, sAlbum);
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("treeViewInterpreten_NodeMouseClick(): " + ex.Message);
            }
        }

        private void settingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            settingsToolStripMenuItem_Click(new object(), new EventArgs());
        }
#endregion

#region ErrorEvents & DrawEvents
        /// <summary>
        /// Reacts to the text of a database error message: a login failure only shows a message,
        /// while a missing table or database offers to create one.
        /// </summary>
        private void SQLError(string sError)
        {
            mySqlConnection.Close();
            if (sError.Contains("Access denied"))
            {
                MessageBox.Show("SQL-Authentification failed! \n Du musst bei den Settings richtige Verbindungsdaten eingeben!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Creating the database and creating the table each run in their own try, so the table
            // is still attempted when the first step fails.
            if (sError.Contains("Table") || sError.Contains("Unknown database"))
            {
                DialogResult dialogRes = MessageBox.Show("SQL-Tabelle existiert nicht! \n Wollen sie eine Musik Tabelle anlegen? Es wird ein Schema mit dem Namen \"musik\" existieren!!", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (dialogRes == DialogResult.Yes)
                {
                    FormSettings fs = new FormSettings();
                    string[] s = new string[3];
                    #region Create SQL-Command to Create Database
                    string strCreateDB = "CREATE DATABASE `musik` /*!40100 DEFAULT CHARACTER SET latin1 */;";
                    string strNewCommand = "CREATE TABLE `musik`.`musik` ( `ID` INTEGER UNSIGNED NOT NULL AUTO_INCREMENT,`Active` Boolean NOT NULL DEFAULT true,`Song` VARCHAR(100) NOT NULL DEFAULT '-',`Album` VARCHAR(100) NOT NULL DEFAULT '-',`Interpret` VARCHAR(100) NOT NULL DEFAULT '-',`Pfad` VARCHAR(900) NOT NULL DEFAULT '-', PRIMARY KEY (`ID`))ENGINE = InnoDB;";
                    #endregion Create SQL-Command
                    try
                    {
                        //---------Connection String--------//
                        this.mySqlConnection.ConnectionString = "Server=" + s[0] + ";UserID=" + s[1] + ";Password=" + s[2] + ";Database=mysql";
                        this.mySqlConnection.Open();
                        mySqlCommand.CommandText = strCreateDB;
                        mySqlCommand.ExecuteNonQuery();
                        oLogWriter.WriteLog("Datenbank: " + strCreateDB + " created!");
                        StreamWriter swConfigWriter;
                        // Overwrites config.conf with a connection line and a default background
                        // colour line ending in '~', the marker ReadColor looks for.
                        swConfigWriter = new StreamWriter("config.conf");
                        swConfigWriter.WriteLine("Server=" + s[0] + ";UserID=" + s[1] + ";Password=" + s[2] + ";Database=musik");
                        swConfigWriter.WriteLine("UserBackGroundColor = 128 128 128~");
                        swConfigWriter.Flush();
                        swConfigWriter.Close();
                        this.mySqlConnection.Close();
                    }
                    catch (Exception exC)
                    {
                        MessageBox.Show("Schema Musik wurde aus ungeklärter Ursache nicht angelegt!");
                        oLogWriter.WriteLog("SQLError(): " + exC.Message);
                        this.mySqlConnection.Close();
                    }
                    try
                    {
                        this.mySqlConnection.ConnectionString = "Server=" + s[0] + ";UserID=" + s[1] + ";Password=" + s[2] + ";Database=musik";
                        this.mySqlConnection.Open();
                        mySqlCommand.CommandText = strNewCommand;
                        mySqlCommand.ExecuteNonQuery();
                        this.mySqlConnection.Close();
                        MessageBox.Show("Succsess!");
                        oLogWriter.WriteLog("Table: " + strNewCommand + " created!");
                        // After the table is made, the tree is rebuilt from it.
                        this.ShowArtistList();
                    }
                    catch (Exception exC)
                    {
                        MessageBox.Show("Tabelle konnte nicht angelegt werden!");
                        oLogWriter.WriteLog("SQLError(): " + exC.Message);
                        this.mySqlConnection.Close();
                    }
                }
            }
        }
#endregion

        #endregion Events

        #region Actions
        #region SQLMethods
        /// <summary>
        /// Liefert ein Object-Array zurück.
        /// Member: [0]=ID, [1]=Aktiv/Inaktiv"-", [2]=Song"-", [3]=Album"-", [4]=Interpret"-", [5]=Pfad"-"
        /// </summary>
        /// <param name="iID">ID</param>
        /// <returns></returns>
        private object[] GetData(int iID)
        {
            // Reads one row by its ID and returns its values in column order, with [1] set to
            // "!active" when the Active column is zero.
            SQLiteDataReader oMyReader;
            object[] oResult = new object[10000];
            try
            {
                // An open failure is only logged, and the query below is then skipped because the
                // state check fails.
                if (mySqlConnection.State != ConnectionState.Open)
                {
                    mySqlConnection.Open();
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("GetData(): " + ex.Message);
            }
            try
            {
                mySqlCommand.CommandText = "SELECT * FROM musik ID WHERE ID=" + iID.ToString() + ";";
                if (mySqlConnection.State == ConnectionState.Open)
                {
                    oMyReader = mySqlCommand.ExecuteReader();
                    oMyReader.Read();
                    oMyReader.GetValues(oResult);
                    oMyReader.Close();
                }
                try
                {
                    mySqlConnection.Close();
                }
                catch (Exception ex)
                {
                    oLogWriter.WriteLog("GetData(): " + ex.Message);
                }

                // Convert.ToInt16 turns true into 1 and false or a missing value into 0, so an
                // inactive row and an absent row both take the else branch.
                if (Convert.ToInt16(oResult[1]) != 0)
                {
                    return oResult;
                }
                else
                {
                    // An absent ID gives a fresh array with a null ID, which callers use as the
                    // end-of-table signal.
                    if (oResult[0] != null)
                    {
                        oResult[1] = "!active";
                        return oResult;
                    }
                    else
                    {
                        oResult = new object[10000];
                        oResult[0] = null;
                        oResult[1] = "!active";
                        return oResult;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("GetData(): " + ex.Message);
                SQLError(ex.Message);
                return oResult;
            }
        }
        /// <summary>
        /// Liefert ein DataTable zurück, welches alle Einträge der Datenbank enthält.
        /// </summary>
        /// <returns></returns>
        private DataTable GetData()
        {
            // Fills a new DataTable with every row of the table; on failure the error goes to
            // SQLError and the table returned is empty.
            DataTable oResult = new DataTable();
            try
            {
                if (mySqlConnection.State != ConnectionState.Open)
                {
                    mySqlConnection.Open();
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("GetData(): " + ex.Message);
            }
            try
            {
                mySqlCommand.CommandText = "SELECT * FROM musik;";
                if (mySqlConnection.State == ConnectionState.Open)
                {
                    mySqlDataAdapter1.SelectCommand = mySqlCommand;
                    mySqlDataAdapter1.Fill(oResult);
                }
                try
                {
                    mySqlConnection.Close();
                }
                catch (Exception ex)
                {
                    oLogWriter.WriteLog("GetData(): " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("GetData(): " + ex.Message);
                SQLError(ex.Message);
                return oResult;
            }
            return oResult;
        }
        /// <summary>
        /// Holt die Einträge aus einem DataTable.
        /// Liefert ein Object-Array zurück.
        /// Member: [0]=ID, [1]=Aktiv/Inaktiv, [2]=Song, [3]=Album, [4]=Interpret, [5]=Pfad
        /// </summary>
        /// <param name="oTable">DataTable zur schnelleren Verabreitung</param>
        /// <param name="iID">Zeilenindex</param>
        /// <returns></returns>
        private object[] GetData(DataTable oTable, int iID)
        {
            // Row lookup against the cache, returning the same array layout as the query by ID.
            object[] oResult = new object[10000];
            try
            {
                if (oDataTable != null)
                {
                    // Rows are read from the cached oDataTable filled by ShowArtistList, not from
                    // the oTable argument; callers pass null. Callers count iID from 1, so row
                    // iID - 1 is read.
                    oResult = oDataTable.Rows[iID - 1].ItemArray;
                }
            }
            catch (Exception ex)
            {
                // A row number past the end throws here; the array stays empty and is handled
                // below as an absent row.
                oLogWriter.WriteLog("GetData(): " + ex.Message);
            }

            if (Convert.ToInt16(oResult[1]) != 0)
            {
                // A '#' in the stored path is read back as an apostrophe, so a stored path such as
                // C:\Music\Don#t.mp3 comes back as C:\Music\Don't.mp3.
                if (oResult[5].ToString().Contains('#'))
                {
                    oResult[5] = oResult[5].ToString().Replace('#', '\'');
                }
                return oResult;
            }
            else
            {
                if (oResult[0] != null)
                {
                    oResult[1] = "!active";
                    return oResult;
                }
                else
                {
                    oResult = new object[10000];
                    oResult[0] = null;
                    oResult[1] = "!active";
                    return oResult;
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the artist and album tree from the table, one pass over the rows in row order,
        /// creating nodes the first time an artist or album is seen.
        /// </summary>
        private void ShowArtistList()
        {
            object[] oResult = new object[10];
            int iArtistIndex = 0;
            int iAlbumIndex = 0;
            // Refreshes the cache first, since every GetData(null, i) below reads from it.
            this.oDataTable = GetData();
            // The tree is built anew, so songs that the settings removed (clear, rescan) leave no
            // nodes behind.
            this.treeViewInterpreten.Nodes.Clear();
            // Clearing the slots matters because CheckIfExists stops at the first empty artist
            // slot, and stale nodes would otherwise match names from the new table.
            Array.Clear(oNodeArtists, 0, oNodeArtists.Length);
            Array.Clear(oNodeAlbums, 0, oNodeAlbums.Length);
            try
            {
                for (int i = 1; i < 10000; i++)
                {
                    oResult = GetData(null, i);
                    // Only active rows can add an artist; a blank or single-space artist name adds
                    // no node.
                    if (oResult != null && oResult[0] != null && oResult[1].ToString() != "!active" && oResult[1].ToString() != "0")
                    {

                        iArtistIndex = CheckIfExists(oResult[4].ToString());
                        if (iArtistIndex == 0 && oResult[4].ToString() != " " && oResult[4].ToString() != "")
                        {
                            // The node is keyed and labelled with the normalized name and stored
                            // at slot Count + 1 before it is added, so the first artist lands in
                            // slot 1 and the third in slot 3.
                            oNodeArtists[this.treeViewInterpreten.Nodes.Count + 1] = this.treeViewInterpreten.Nodes.Add(CheckForCaseSens(oResult[4].ToString()), CheckForCaseSens(oResult[4].ToString()), i);
                            iArtistIndex = this.treeViewInterpreten.Nodes.Count;
                        }
                    }
                    // The first row with a null ID ends the pass, which happens at the end of the
                    // cached table.
                    if (oResult != null && oResult[0] != null)
                    {
                        if (oResult[1].ToString() != "!active")
                        {
                            // Albums are looked up under this row's artist, so an album title that
                            // is already under one artist is added under a second one too.
                            iAlbumIndex = CheckIfExistsAlbum(oResult[3].ToString(), iArtistIndex);
                            // A blank artist leaves iArtistIndex at 0, a slot that is never
                            // filled, so its album gets no node.
                            if (iAlbumIndex == 0 && iArtistIndex != 0)
                            {
                                // The album node is stored at this row's number, which
                                // CheckIfExistsAlbum later scans.
                                this.oNodeAlbums[i] = new TreeNode(CheckForCaseSens(oResult[3].ToString()));
                                oNodeArtists[iArtistIndex].Nodes.Add(oNodeAlbums[i]);
                            }
                        }
                    }
                    else { break; }
                }
                oLogWriter.WriteLog("ShowArtistList(): finished");
            }
            catch (Exception exAppend)
            {
                oLogWriter.WriteLog("ShowArtistList(): " + exAppend.Message);
            }
        }

        /// <summary>
        /// Fills the song list for the artist in slot iArtist, limited to the album sAlbumIn, and
        /// remembers that artist in sCurrArtist for the double click lookup.
        /// </summary>
        private void GetSongs(int iArtist, string sAlbumIn)
        {
            string sArtistIn;
            string sAlbum;
            object[] oResult = new object[10];
            try
            {
                // An empty slot (no such artist node) leaves the list empty and sCurrArtist
                // unchanged.
                if (oNodeArtists[iArtist] != null)
                {
                    sArtistIn = oNodeArtists[iArtist].Text;
                    sArtistIn = CheckForCaseSens(sArtistIn);
                    this.sCurrArtist = sArtistIn;
                    sAlbum = CheckForCaseSens(sAlbumIn);

                }
                else
                {
                    return;
                }
                // Walks the cached rows until the first null ID, skipping inactive rows.
                for (int i = 1; i < 10000; i++)
                {
                    oResult = GetData(null, i);
                    if (oResult != null && oResult[0] != null)
                    {

                        if (oResult[1].ToString() != "!active")
                        {

                            if (sAlbum == CheckForCaseSens(oResult[3].ToString()) && sArtistIn == CheckForCaseSens(oResult[4].ToString()))
                            {

                                this.listBoxSongs.Items.Add(CheckForCaseSens(oResult[2].ToString()));

                            }
                            else
                            {

                                // An empty album name lists every song of the artist.
                                if (sAlbum == "" && sArtistIn == CheckForCaseSens(oResult[4].ToString()))
                                {

                                    this.listBoxSongs.Items.Add(CheckForCaseSens(oResult[2].ToString()));

                                }
                                // An album named "Unknown" also lists every song of the artist,
                                // not only those stored under "Unknown".
                                if (sAlbum == "Unknown" && sArtistIn == CheckForCaseSens(oResult[4].ToString()))
                                {

                                    this.listBoxSongs.Items.Add(CheckForCaseSens(oResult[2].ToString()));

                                }

                            }

                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("GetSongs(): " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the slot of the artist node whose key equals the normalized name, or 0 when
        /// there is none.
        /// </summary>
        private int CheckIfExists(string sInterpret)
        {
            try
            {
                for (int i = 1; i < 10000; i++)
                {
                    // Artist slots are filled without gaps from 1, so the first empty slot ends
                    // the search.
                    if (oNodeArtists[i] != null)
                    {
                        if (CheckForCaseSens(sInterpret).CompareTo(oNodeArtists[i].Name) == 0)
                        {
                            return i;
                        }
                    }
                    else { break; }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("CheckIfExists(): " + ex.Message);
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Returns the slot of an album node with this normalized title under the given artist's
        /// node, or 0.
        /// </summary>
        private int CheckIfExistsAlbum(string sAlbum, int iArtist)
        {
            try
            {
                // Album slots have gaps, so the scan goes on past empty slots instead of stopping
                // at the first one.
                for (int i = 1; i < 9998; i++)
                {
                    if (oNodeAlbums[i] != null && oNodeAlbums[i].Parent == oNodeArtists[iArtist])
                    {
                        if (CheckForCaseSens(sAlbum).CompareTo(oNodeAlbums[i].Text) == 0)
                        {
                            return i;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("CheckIfExistsAlbum(): " + ex.Message);
                return 0;
            }
            return 0;
        }

        private void PlayNextSong()
        {
            int iCurrSong;
            int iNextSong;
            try
            {
                // With nothing selected SelectedIndex is -1, so "next" starts the first song in
                // the list.
                iCurrSong = listBoxSongs.SelectedIndex;
                iNextSong = iCurrSong + 1;
                if (iNextSong < listBoxSongs.Items.Count)
                {
                    oLogWriter.WriteLog("PlayNextSong(): NextSongIndex: " + iNextSong);
                    listBoxSongs.SetSelected(iNextSong, true);
                    // Selecting the entry sets listBoxSongs.Text, which the double click handler
                    // reads to find and play the song.
                    this.listBoxSongs_DoubleClick(new object(), new EventArgs());
                }
                else
                {
                    oLogWriter.WriteLog("PlayNextSong(): Finished Playlist");
                    // After the last entry playback stops, which also stops the one-second timer.
                    this.buttonStop_Click(new object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {

                oLogWriter.WriteLog("PlayNextSong(): " + ex.Message);
            }
        }

        private void PlayPreviousSong()
        {
            int iCurrSong;
            int iNextSong;
            try
            {
                iCurrSong = listBoxSongs.SelectedIndex;
                // At the first entry, or with nothing selected, the index drops below 0 and
                // playback stops instead of wrapping around.
                iNextSong = iCurrSong - 1;
                if (iNextSong >= 0)
                {
                    oLogWriter.WriteLog("PlayPreviousSong():NextSongIndex: " + iNextSong);
                    listBoxSongs.SetSelected(iNextSong, true);
                    this.listBoxSongs_DoubleClick(new object(), new EventArgs());
                }
                else
                {
                    oLogWriter.WriteLog("PlayPreviousSong(): Finished Playlist");
                    this.buttonStop_Click(new object(), new EventArgs());
                }
            }
            catch (Exception ex)
            {

                oLogWriter.WriteLog("PlayPreviousSong(): " + ex.Message);
            }
        }

        private void StartTimer()
        {
            try
            {
                if (oPlayer.IsPlaying())
                {
                    this.timer1000msUpdateTime.Start();
                }
                else
                {
                    oLogWriter.WriteLog("StartTimer(): Timer nicht gestartet");
                }
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("StartTimer(): " + ex.Message);
            }
        }

        /// <summary>
        /// Stops any running song, sets up the player again, plays sOpenedSong at the slider's
        /// volume, then reads its tags and updates the status, labels, tray icon and title.
        /// </summary>
        private void PlaySong()
        {
            try
            {
                if ((oPlayer != null) && oPlayer.IsPlaying())
                {
                    oPlayer.Stop();
                }
                oPlayer.InitialBass();
                oLogWriter.WriteLog("PlaySong(): " + sOpenedSong);
                oPlayer.Play(sOpenedSong);
                // The volume is set again for each new song, so the slider's value carries over to
                // it.
                oPlayer.SetLautstärke(trackBarVolume.Value);
                oLogWriter.WriteLog("PlaySong(): FMOD-Engine startet");
                this.StartTimer();
                // Tags are read from the file itself, so the artist and title shown come from the
                // file, not from the database row.
                oTags = BassTags.BASS_TAG_GetFromFile(sOpenedSong);
                oMSN.SetMessengerTrack(oTags.artist, oTags.title);
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("PlaySong(): " + ex.Message);
                oLogWriter.WriteLog("PlaySong(): Abspielen gescheitert");
                // When starting playback fails, the earlier song's duration and labels remain on
                // screen.
                return;
            }
            try
            {
                // Milliseconds, which the one-second timer turns into the seek bar's whole
                // seconds.
                iDuration = oPlayer.GetDuration();
                this.labelCurrPlaying.Text = CheckForCaseSens(oTags.artist) + " - " + CheckForCaseSens(oTags.title);
                this.notifyIconMain.ShowBalloonTip(10, "X-Play™ playing:", labelCurrPlaying.Text, ToolTipIcon.None);
                this.notifyIconMain.Tag = "X-Play™ playing: " + labelCurrPlaying.Text;
                this.notifyIconMain.Text = "X-Play™ playing: " + labelCurrPlaying.Text;
                this.Text = "X-Play™ playing: " + labelCurrPlaying.Text;
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("PlaySong(): " + ex.Message);
            }
        }

        /// <summary>
        /// Turns milliseconds into "minutes:seconds" text, with neither part padded: 61000 gives
        /// "1:1" and 3725000 gives "62:5".
        /// </summary>
        private string ToTimeString(int iInteger, int iMode)
        {
            string sTime = "";
            double dblVal = 0;
            double dblVal2 = 0;
            double dblVal4 = 0;
            int iDiv1 = 0;
            int iDiv4 = 0;
            if (iMode == 1)
            {
                try
                {
                    #region DivendCalc-DragMode

                    dblVal = iInteger * 1;
                    // Minutes are the floor of ms / 60000; the float cast keeps enough precision
                    // for song lengths.
                    dblVal2 = (float)((dblVal / 1000) / 60);
                    iDiv1 = (Int32)Math.Floor(dblVal2);

                    // Seconds are the whole seconds left over after full minutes.
                    dblVal4 = (float)((dblVal / 1000) % 60);
                    iDiv4 = (Int32)Math.Floor(dblVal4);

                    sTime = iDiv1.ToString() + ":" + iDiv4.ToString();
                    #endregion DivendCalc-DragMode
                }
                catch (Exception ex)
                {
                    oLogWriter.WriteLog("ToTimeString(): " + ex.Message);
                }
            }
            else
            {
                try
                {
                    #region DivendCalc
                    dblVal = iInteger * 1;
                    dblVal2 = (float)((dblVal / 1000) / 60);
                    iDiv1 = (Int32)Math.Floor(dblVal2);

                    dblVal4 = (float)((dblVal / 1000) % 60);
                    iDiv4 = (Int32)Math.Floor(dblVal4);

                    sTime = iDiv1.ToString() + ":" + iDiv4.ToString();
                    #endregion DivendCalc
                }
                catch (Exception ex)
                {
                    oLogWriter.WriteLog("ToTimeString(): " + ex.Message);
                }
            }
            return sTime;
        }

        /// <summary>
        /// Used as the background of the song list and tree, and as the text colour of the buttons,
        /// labels and containers.
        /// </summary>
        private void SetBackColor(Color oColor)
        {
            this.listBoxSongs.BackColor = oColor;
            this.treeViewInterpreten.BackColor = oColor;
            this.splitContainerSongDB.Panel2.BackColor = oColor;
            this.ForeColor = oColor;

            this.panelUnderground.ForeColor = oColor;
            this.splitContainerSongDB.ForeColor = oColor;
            this.splitContainerControls.ForeColor = oColor;
            this.splitContainerMain.ForeColor = oColor;

            this.buttonOpen.ForeColor = oColor;
            this.buttonPause.ForeColor = oColor;
            this.buttonStop.ForeColor = oColor;
            this.buttonPlay.ForeColor = oColor;

            this.labelCurrPlaying.ForeColor = oColor;
            this.labelCurrTime.ForeColor = oColor;
            this.labelGesTime.ForeColor = oColor;
            this.labelLied.ForeColor = oColor;
            this.labelVolume.ForeColor = oColor;

        }

        /// <summary>
        /// Also sets the Pause button's resting colour; other methods reset the button to
        /// panelUnderground's background, which this same colour becomes.
        /// </summary>
        private void SetMenuBackColor(Color oColor)
        {
            this.splitContainerMain.Panel1.BackColor = oColor;
            this.splitContainerControls.Panel2.BackColor = oColor;
            this.trackBarVolume.BackColor = oColor;
            this.trackBarCurrPos.BackColor = oColor;
            this.panelUnderground.BackColor = oColor;


            this.splitContainerMain.BackColor = oColor;
            this.splitContainerControls.BackColor = oColor;
            this.splitContainerSongDB.BackColor = oColor;


            this.buttonPause.BackColor = oColor;
        }

        private void LoadConfig()
        {
            //--Initiale Mehtod calls--//
            LangLoader = new SettingsManager("language\\" + SetMan.GetValue("UserLanguage") + ".lng");
            #region try'catch
            try
            {
                // The library lives in a SQLite file under the database folder; New=False means it
                // is opened, not created.
                this.mySqlConnection.ConnectionString = "Data Source=database/CSDB.sqlite;Version=3;New=False;Compress=True;";

            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("LoadConfig(): " + ex.Message);
            }
            #endregion try'catch
            #region ReadConfig

            string sColor = this.SetMan.GetValue("UserBackGroundColor");

            string sMenuColor = this.SetMan.GetValue("UserMenuColor");

            string sEngineMode = this.SetMan.GetValue("EngineMode");

            int TempR = 0;
            int TempG = 0;
            int TempB = 0;

            int MenuR = 0;
            int MenuG = 0;
            int MenuB = 0;
            try
            {
                // A missing or non-numeric EngineMode falls back to mode 2.
                this.iMode = Convert.ToInt32(sEngineMode);
            }
            catch
            {
                this.iMode = 2;
            }
            // The player takes the saved mode, which applies from its next Play.
            this.oPlayer.SetEngineMode(this.iMode);

            try
            {
                // UserOpacity is a percentage, so 75 becomes 0.75; a missing or bad value gives a
                // fully opaque window.
                this.Opacity = Convert.ToDouble(this.SetMan.GetValue("UserOpacity")) * 0.01;
            }
            catch
            {
                this.Opacity = 1;
            }

            // An empty value, or the text "INVALID", leaves the colour black.
            if ((sColor != "INVALID") && (sColor != ""))
            {
                // The colour setting is three numbers separated by spaces, as in "128 128 128~";
                // shorter forms such as "0 0 0" are read the same way.
                string R = sColor.Split(' ')[0];
                string G = sColor.Split(' ')[1];
                string B = sColor.Split(' ')[2];
                TempR = Convert.ToInt16(R);
                TempG = Convert.ToInt16(G);
                TempB = Convert.ToInt16(B);
            }
            else
            {
                TempR = 0;
                TempG = 0;
                TempB = 0;
            }
            if ((sMenuColor != "INVALID") && (sMenuColor != ""))
            {
                // The menu colour uses the same space-separated layout as the background colour.
                string MR = sMenuColor.Split(' ')[0];
                string MG = sMenuColor.Split(' ')[1];
                string MB = sMenuColor.Split(' ')[2];
                MenuR = Convert.ToInt16(MR);
                MenuG = Convert.ToInt16(MG);
                MenuB = Convert.ToInt16(MB);
            }
            else
            {
                MenuR = 0;
                MenuG = 0;
                MenuB = 0;
            }

            SetBackColor(Color.FromArgb(TempR, TempG, TempB));
            SetMenuBackColor(Color.FromArgb(MenuR, MenuG, MenuB));
            #endregion ReadConfig
        }

        /// <summary>
        /// Liest die Farbe im Settingsstring aus.
        /// Gibt den String zurück.
        /// </summary>
        /// <returns></returns>
        public string ReadColor()
        {
            // Returns the text between "UserBackGroundColor = " and the first '~' in config.conf,
            // so "UserBackGroundColor = 128 128 128~" gives "128 128 128".
            string sColorCode = "";
            string sColor = "";
            // The file is opened before the try, so a missing config.conf throws to the caller
            // instead of being logged.
            StreamReader srConfigReader = new StreamReader("config.conf");
            char[] chReader = new char[10000];
            try
            {
                // Only the first 100 characters are read, so the colour entry must lie within
                // them.
                srConfigReader.Read(chReader, 0, 100);
                srConfigReader.Close();
                sColorCode = new string(chReader);
                // 22 is the length of "UserBackGroundColor = ", so the value starts right after
                // it; without a '~' the length is negative, Substring throws, and "" is returned.
                int idxDiff = sColorCode.IndexOf('~') - (sColorCode.IndexOf("UserBackGroundColor = ") + 22);
                sColor = sColorCode.Substring(sColorCode.IndexOf("UserBackGroundColor = ") + 22, idxDiff);
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("ReadColor():" + ex.Message);
            }
            return sColor;
        }

        /// <summary>
        /// Prüft auf den String, ob dieser Groß geschrieben werden sollte.
        /// Nimmt normalisierung und TitleCasing vor.
        /// </summary>
        /// <param name="sToCheck"></param>
        /// <returns></returns>
        private string CheckForCaseSens(string sToCheck)
        {
            // Gives one spelling for names and titles: title case by the current culture, Unicode
            // normalization, then outer spaces removed, so "  the beatles " becomes "The Beatles".
            string sStr1 = "";
            string sStr2 = "";
            char[] chCheck = new char[1];
            try
            {
                System.Globalization.CultureInfo myCI = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.TextInfo myTI = myCI.TextInfo;
                // ToTitleCase leaves words written wholly in capitals as they are, so "ABBA" stays
                // "ABBA"; a null input throws here, is logged and yields "".
                sStr1 = myTI.ToTitleCase(sToCheck);
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("CheckForCaseSens(): " + ex.Message);
            }
            try
            {
                chCheck[0] = ' ';
                sStr2 = sStr1.Normalize();
                sStr1 = sStr2.Trim(chCheck);
            }
            catch (Exception ex)
            {
                oLogWriter.WriteLog("CheckForCaseSens(): " + ex.Message);
            }
            return sStr1;
        }

        private void InitSQL()
        {
            // A new command and adapter are bound to the shared connection, and every later query
            // runs through this one command.
            this.mySqlCommand = new SQLiteCommand();
            this.mySqlDataAdapter1 = new SQLiteDataAdapter();
            this.mySqlCommand.Connection = this.mySqlConnection;

        }

        private void InitLanguage()
        {
            //Menüs
            labelCurrTime.Text = LangLoader.GetValue("labelCurrTime");
            labelGesTime.Text = LangLoader.GetValue("labelGesTime");
            buttonOpen.Text = LangLoader.GetValue("buttonOpen");
            menüToolStripMenuItem.Text = LangLoader.GetValue("menüToolStripMenuItem");
            exitToolStripMenuItem.Text = LangLoader.GetValue("exitToolStripMenuItem");
            settingsToolStripMenuItem.Text = LangLoader.GetValue("settingsToolStripMenuItem");
            helpToolStripMenuItem.Text = LangLoader.GetValue("helpToolStripMenuItem");
            aboutToolStripMenuItem.Text = LangLoader.GetValue("aboutToolStripMenuItem");
            ansichtToolStripMenuItem.Text = LangLoader.GetValue("ansichtToolStripMenuItem");
            showSpectrumToolStripMenuItem.Text = LangLoader.GetValue("showSpectrumToolStripMenuItem");
            settingsToolStripMenuItem1.Text = LangLoader.GetValue("settingsToolStripMenuItem");
            exitToolStripMenuItem1.Text = LangLoader.GetValue("exitToolStripMenuItem");
            nextToolStripMenuItem.Text = LangLoader.GetValue("nextToolStripMenuItem");
            previousToolStripMenuItem.Text = LangLoader.GetValue("previousToolStripMenuItem");
        }

        private void showSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens a new spectrum window, and the graph timer then feeds only the
            // latest one.
            this.oGraphics = new FormGraphics();
            try
            {
                this.oGraphics.Show();
            }
            catch
            {
            }
        }

        private void timer1msGraph_Tick(object sender, EventArgs e)
        {
            // The player's channel count is passed along so the window can lay out the returned
            // samples.
            oGraphics.SetGraphData(this.oPlayer.GetOszilloskope(2, 1000, 1000), this.oPlayer.iNumchannels);
        }

        /// <summary>
        /// Runs on oThread and owns the splash window for its whole life.
        /// </summary>
        private void ShowSplash()
        {
            FormSplash frmSplash = new FormSplash();
            try
            {
                frmSplash.ShowDialog();
            }
            finally
            {
                // Aborting this thread ends the dialog's loop; the window is closed here, or it
                // stays open over the main window.
                frmSplash.Close();
            }
            // Reached only when the splash closes by itself, since a thread abort goes on past the
            // finally block.
            this.Activate();
            this.BringToFront();
        }
        #endregion Actions
    }
}
