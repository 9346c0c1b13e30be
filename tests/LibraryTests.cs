/*
 * Exercises the song library end to end. Songs are made as tagged MP3 files through Media.Mp3 and
 * written into the musik table of database/CSDB.sqlite by FormSettings' private jobs. They are
 * read back straight from the file through Rows, using Mono.Data.Sqlite. FormMain's artist tree
 * and song list are built from the same table. The PriveLio.SQLite provider is checked for passing
 * SQLite's own error text through. Each test starts in its own new working directory from
 * TestEnv.NewWorkDir, so database paths are relative to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using PriveLio;
using PriveLio.SQLite;
using SelbeTia;
using Xunit;

namespace XPlay.Tests
{
    /// <summary>The song library: the settings' database jobs, FormMain's tree and song list, the provider.</summary>
    public class LibraryTests
    {
        /// <summary>The rows of musik in a database file, each as "ID|Active|Song|Album|Interpret|Pfad".</summary>
        static List<string> Rows(string file)
        {
            // ORDER BY ID puts the rows in insertion order, so tests can compare them by position.
            List<string> rows = new List<string>();
            using (SqliteConnection con = new SqliteConnection("Data Source=" + file))
            {
                con.Open();
                using (SqliteCommand cmd = new SqliteCommand("SELECT * FROM musik ORDER BY ID;", con))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // GetValues fills one object per column, and Join turns each into text.
                        // Active therefore appears as True and the path exactly as stored.
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(string.Join("|", values));
                    }
            }
            return rows;
        }

        static string Song(string dir, string artist, string title, string album)
        {
            // The directory is created first, so a nested test folder can be given in one call.
            // The file is named after the title.
            Directory.CreateDirectory(dir);
            return Media.Mp3(Path.Combine(dir, title + ".mp3"), artist, title, album, 0.5);
        }

        /// <summary>Calls a private method of the settings; a message box from it (a failed insert) fails the test.</summary>
        static void Run(FormSettings settings, string method, params object[] args)
        {
            Assert.Empty(Boxes.Dismiss(() => Priv.Call(settings, method, args)));
        }

        static void Add(params string[] files)
        {
            // The cast to object is needed because a string[] passed alone to params object[]
            // would become the argument array itself. WriteSongs would then get each path as a
            // separate argument instead of one array.
            using (FormSettings settings = new FormSettings())
                Run(settings, "WriteSongs", (object)files);
        }

        [Fact]
        public void AddedFilesLandInMusikWithTheirTagsAndTheCount()
        {
            string dir = TestEnv.NewWorkDir();
            string a = Song(dir, "Die Band", "Erstes Lied", "Das Album");
            string b = Song(dir, "Die Band", "Zweites Lied", "Das Album");
            using (FormSettings settings = new FormSettings())
            {
                // IDs count from 1 in insertion order, and new songs are stored as active, as the
                // expected rows below show.
                Run(settings, "WriteSongs", (object)new[] { a, b });
                // The count comes back through the private method, and the status label shows it
                // as "Songs: n".
                Assert.Equal(2, Priv.Call(settings, "ReadDataBaseCount"));
                Assert.Equal("Songs: 2", Priv.Get<ToolStripStatusLabel>(settings, "toolStripStatusLabelSongs").Text);
            }
            Assert.Equal(new[] { "1|True|Erstes Lied|Das Album|Die Band|" + a, "2|True|Zweites Lied|Das Album|Die Band|" + b },
                Rows("database/CSDB.sqlite"));
        }

        [Fact]
        public void ShowTableAfterAddingFillsTheGrid()
        {
            string dir = TestEnv.NewWorkDir();
            using (FormSettings settings = new FormSettings())
            {
                // WriteSongs closes the connection; the table view has to open it again.
                Run(settings, "WriteSongs", (object)new[] { Song(dir, "Die Band", "Lied", "Album") });
                // The table view opens as its own form that outlives the settings form, so it is
                // looked up in Application.OpenForms afterwards.
                Assert.Empty(Boxes.Dismiss(() => Priv.Click(settings, "buttonDataGrid_Click")));
            }
            using (FormTableView view = Application.OpenForms.OfType<FormTableView>().Single())
            {
                DataGridView grid = Priv.Get<DataGridView>(view, "dataGridViewTable");
                Assert.Equal(1, grid.Rows.Count);
                // Cells are found by the column name Song, which matches the musik column.
                Assert.Equal("Lied", grid.Rows[0].Cells["Song"].Value);
            }
        }

        [Fact]
        public void FolderScanReachesTwoLevelsButNotAThird()
        {
            string root = Path.Combine(TestEnv.NewWorkDir(), "Musik");
            // Depths below the root: this song is at 0, then A at 1, A/B at 2 and A/B/C at 3. Only
            // the song at depth 3, "Drei", must be missing.
            Song(root, "Band", "Null", "Album");
            Song(Path.Combine(root, "A"), "Band", "Eins", "Album");
            Song(Path.Combine(root, "A", "B"), "Band", "Zwei", "Album");
            Song(Path.Combine(root, "A", "B", "C"), "Band", "Drei", "Album");
            using (FormSettings settings = new FormSettings())
                Run(settings, "ScanFolders", root, false);
            // Column 2 of a row is Song. The ID order shows the root's song first, then the deeper
            // ones.
            Assert.Equal(new[] { "Null", "Eins", "Zwei" }, Rows("database/CSDB.sqlite").Select(r => r.Split('|')[2]));
        }

        [Fact]
        public void ClearKeepsABackupAndEmptiesMusik()
        {
            string dir = TestEnv.NewWorkDir();
            Add(Song(dir, "Band", "Lied", "Album"));
            using (FormSettings settings = new FormSettings())
                Priv.Call(settings, "ResetDatabase");
            // The backup holds the one row that was added before the reset.
            Assert.Single(Rows("database/CSDB.sqlite.bak"));
            Assert.Empty(Rows("database/CSDB.sqlite"));
        }

        [Fact]
        public void RescanReplacesTheLibraryWithTheSongsUnderRootDir()
        {
            string dir = TestEnv.NewWorkDir();
            string root = Path.Combine(dir, "Musik");
            // RootDir is written before the settings form is built, which is when it is read.
            new SettingsManager("config.conf").SetValue("RootDir", root);
            // "Alt" lies outside RootDir, so the rescan must drop it.
            Add(Song(dir, "Band", "Alt", "Album"));
            Song(root, "Band", "Neu", "Album");
            Song(Path.Combine(root, "A"), "Band", "Unten", "Album");
            using (FormSettings settings = new FormSettings())
                Run(settings, "UpdateDataBase");
            // Only songs under RootDir remain, including "Unten" from subfolder A.
            Assert.Equal(new[] { "Neu", "Unten" }, Rows("database/CSDB.sqlite").Select(r => r.Split('|')[2]));
        }

        [Fact]
        public void ARescanOfAMissingRootDirIsReportedOnItsThread()
        {
            string dir = TestEnv.NewWorkDir();
            // "Fehlt" is never created, so the rescan must report the missing folder in at least
            // one message box instead of throwing.
            new SettingsManager("config.conf").SetValue("RootDir", Path.Combine(dir, "Fehlt"));
            // UpdateDataBase is the rescan thread's whole body: what it throws ends the program.
            using (FormSettings settings = new FormSettings())
                Assert.NotEmpty(Boxes.Dismiss(() => Priv.Call(settings, "UpdateDataBase")));
        }

        [Fact]
        public void SongsAddedWhileAFolderScanRunsAllLand()
        {
            string dir = TestEnv.NewWorkDir();
            string root = Path.Combine(dir, "Musik");
            // Thirty single files in one folder are added on this thread. Thirty folders with one
            // song each are left for the scan, giving 60 distinct paths in all.
            string[] singles = Enumerable.Range(0, 30).Select(i => Song(Path.Combine(dir, "Einzeln"), "Band", "Einzeln " + i, "Album")).ToArray();
            for (int i = 0; i < 30; i++)
                Song(Path.Combine(root, "Ordner " + i), "Band", "Ordner " + i, "Album");
            using (FormSettings settings = new FormSettings())
            {
                // A failed insert shows a box on the thread that made it; each thread closes its own.
                System.Threading.Thread scan = new System.Threading.Thread(() => Boxes.Dismiss(() => Priv.Call(settings, "ScanFolders", root, false)));
                // Polling Join every 10 ms with DoEvents keeps this thread's messages flowing
                // until the scan ends, after this thread's own inserts are done.
                Boxes.Dismiss(() =>
                {
                    scan.Start();
                    foreach (string song in singles)
                        Priv.Call(settings, "WriteSongs", (object)new[] { song });
                    while (!scan.Join(10))
                        Application.DoEvents();
                });
            }
            // Column 5 is Pfad. Counting distinct paths means a duplicate cannot hide a lost
            // insert.
            Assert.Equal(60, Rows("database/CSDB.sqlite").Select(r => r.Split('|')[5]).Distinct().Count());
        }

        [Fact]
        public void FormMainListsArtistsAlbumsAndSongsFromTheFirstRowOn()
        {
            string dir = TestEnv.NewWorkDir();
            // The blank artist (stored as "") gets no node; the rows after it are still listed.
            Add(Song(dir, "Alpha", "Eins", "One"), Song(dir, "Alpha", "Zwei", "Two"), Song(dir, " ", "Leer", "Nirgends"),
                Song(dir, "Beta", "Drei", "Three"), Song(dir, "Gamma", "Vier", "Four"));
            using (SqliteConnection con = new SqliteConnection("Data Source=database/CSDB.sqlite"))
            {
                con.Open();
                // Gamma's one song is marked inactive directly in the table, so FormMain must
                // leave Gamma out.
                new SqliteCommand("UPDATE musik SET Active = 0 WHERE Interpret = 'Gamma';", con).ExecuteNonQuery();
            }
            using (FormMain main = new FormMain())
            {
                TreeView tree = Priv.Get<TreeView>(main, "treeViewInterpreten");
                // Each node is flattened to its text, then a colon, then a space before each
                // child. The children of an artist are its albums, so "Alpha: One Two" lists both
                // of Alpha's albums.
                Assert.Equal(new[] { "Alpha: One Two", "Beta: Three" }, tree.Nodes.Cast<TreeNode>()
                    .Select(n => n.Text + ":" + string.Concat(n.Nodes.Cast<TreeNode>().Select(c => " " + c.Text))));
                ListBox songs = Priv.Get<ListBox>(main, "listBoxSongs");
                // Clicking an artist lists all of its songs. Clicking its second album, Nodes[1],
                // then narrows the list to that album.
                Priv.Call(main, "treeViewInterpreten_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
                Assert.Equal(new[] { "Eins", "Zwei" }, songs.Items.Cast<string>());
                Priv.Call(main, "treeViewInterpreten_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[1], MouseButtons.Left, 1, 0, 0));
                Assert.Equal(new[] { "Zwei" }, songs.Items.Cast<string>());
                // Rebuilt after the settings close, the tree drops what the database lost.
                using (SqliteConnection con = new SqliteConnection("Data Source=database/CSDB.sqlite"))
                {
                    con.Open();
                    new SqliteCommand("DELETE FROM musik WHERE Interpret = 'Beta';", con).ExecuteNonQuery();
                }
                // ShowArtistList rebuilds the tree from the database, so Beta, deleted above, must
                // disappear.
                Priv.Call(main, "ShowArtistList");
                Assert.Equal(new[] { "Alpha" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void ABadStatementRaisesSQLitesMessage()
        {
            TestEnv.NewWorkDir();
            SQLiteConnection con = new SQLiteConnection();
            // Version, New and Compress are keys of the connection string passed to this provider.
            con.ConnectionString = "Data Source=database/CSDB.sqlite;Version=3;New=False;Compress=True;";
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM nirgends;", con);
            con.Open();
            try
            {
                // Any exception type is accepted, but its message must carry SQLite's own "no such
                // table" text.
                Assert.Contains("no such table: nirgends", Assert.ThrowsAny<Exception>(() => cmd.ExecuteReader()).Message);
            }
            finally
            {
                // The connection is closed even when the assertion fails.
                con.Close();
            }
        }
    }
}
