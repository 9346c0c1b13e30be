/*
 * Runs three demos in turn on the main thread: a networking server and client talking over
 * loopback, BASS playback of the file named by the first argument, and a skinned form that closes
 * itself after five seconds. Each demo finishes before the next one starts, and Application.Run
 * keeps the process alive until the form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PriveLio.Audio;
using PriveLio.Networking;
using PriveLio.SkinLib;

namespace PriveLio.Example
{
    /// <summary>
    /// Beispiel für die Teile, die X-Play nicht aufruft: Server und Client auf 127.0.0.1,
    /// BassKlasse mit der Datei aus der Kommandozeile, ein Formular mit Skin.
    /// </summary>
    static class Program
    {
        // InstallSkin sucht den Form-Skin über die Basisklasse, daher ein eigenes Formular.
        class DemoForm : Form { }

        /// <summary>
        /// Windows Forms needs the thread that runs Application.Run to be in a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region Networking
            NetworkingServer server = new NetworkingServer();
            server.StartListen();
            server.SetPassword("geheim"); //StartListen setzt das Passwort zurück, daher danach
            NetworkingClient client = new NetworkingClient();
            // The login runs on its own thread because it returns only after the server has sent
            // its first message, which the main thread sends below.
            Thread login = new Thread(() => Console.WriteLine("Client: login returned " + client.ConnectToCBServer("127.0.0.1", 55555, "Gast", "geheim")));
            login.Start();
            // Polls every 50 ms until the server has counted at least one client, so the welcome
            // message comes after the connection.
            while (server.iClients < 1)
                Thread.Sleep(50);
            server.SendMsg("Willkommen"); //Die erste Nachricht des Servers schließt den Login ab
            // Joining here makes sure the login has finished before regular messages are
            // exchanged.
            login.Join();
            server.SendMsg("Hallo " + server.GetNick(1) + "!\nZweite Zeile");
            Console.WriteLine("Client received: " + client.RecvMsg());
            client.SendMsg("Danke, Server!");
            string sMsg;
            // A null or empty result means no message has arrived yet, so the loop polls again
            // every 50 ms.
            while (string.IsNullOrEmpty(sMsg = server.GetMsg(1)))
                Thread.Sleep(50);
            Console.WriteLine("Server received from " + server.GetNick(1) + ": " + sMsg);
            client.DisconnectFromServer();
            server.StopServer();
            #endregion

            #region BASS
            BassKlasse bass = new BassKlasse();
            bass.InitialBass();
            // A file path is required as the first argument; without one, args[0] throws
            // IndexOutOfRangeException.
            bass.Play(args[0]);
            Console.WriteLine("Tags: " + bass.tags.artist + " - " + bass.tags.title + " (" + bass.tags.album + ")");
            Console.WriteLine("Duration: " + bass.GetDuration() + " s");
            // After two seconds of playback, the position printed next should be about 2 s.
            Thread.Sleep(2000);
            Console.WriteLine("Position: " + bass.GetCurrentPosition() + " s");
            bass.Stop();
            #endregion

            #region Skin
            DemoForm form = new DemoForm { Text = "PriveLio Skin", Width = 320, Height = 200 };
            form.Controls.Add(new Label { Text = "Label", Left = 20, Top = 20 });
            form.Controls.Add(new TextBox { Text = "TextBox", Left = 20, Top = 55, Width = 150 });
            form.Controls.Add(new CheckBox { Text = "CheckBox", Left = 20, Top = 90 });
            form.Controls.Add(new Button { Text = "Button", Left = 180, Top = 110, Width = 100, Height = 32 });
            SkinSingleton skin = SkinSingleton.SKINSINGLETON;
            Console.WriteLine("LoadSkin: " + skin.LoadSkin("Demo") + " (" + skin.Info.Name + " by " + skin.Info.Author + ")");
            skin.Form = form;
            // The skin is installed on Load so the form's window exists first; skin.Form was set
            // above so InstallSkin finds the form.
            form.Load += (s, e) => skin.InstallSkin();
            // A Windows Forms timer ticks on the UI thread, so Close runs on the form's own thread
            // after 5000 ms and ends Application.Run.
            System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 5000 };
            close.Tick += (s, e) => form.Close();
            close.Start();
            Application.Run(form);
            #endregion
        }
    }
}
