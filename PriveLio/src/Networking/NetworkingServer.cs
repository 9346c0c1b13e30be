using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Linq;
using System.Text;
using PriveLio.Cryptic;

namespace PriveLio.Networking
{
    public  class NetworkingServer
    {
        /// <summary>
        /// Slot 0 is never used. Clients occupy slots 1 to 999, and all these arrays share the slot
        /// number.
        /// </summary>
        private TcpClient[] oClient = new TcpClient[1000];
        private Thread[] RecvThread = new Thread[1000];
        private string[] sRecvMessage = new string[1000];
        private string[] sNicknames = new string[1000];
        public int iClients; //höchste vergebene Clientnummer, freie Nummern darunter werden wieder vergeben

        /// <summary>
        /// The name holds the date and the minute only, e.g. "...7.log" at minute 7 of any hour. A
        /// restart at the same minute of a later hour on the same day therefore replaces that log.
        /// </summary>
        public StreamWriter StreamWrite =
            new StreamWriter("server" + DateTime.Now.ToString("dd.MM.yyyy") + DateTime.Now.Minute.ToString() + ".log");


        #region Encryption
        RijndaelEnhanced Encrypter; 
        RijndaelEnhanced Decrypter;
        #endregion
        TcpListener oServer;//Bindet IP-Adresse und Port des Servers zusammen und hält eine eigene Klasse zum Lauschen von TCP-Events
        /// <summary>
        /// Asynchrone Funktion zum Annehmen von Verbindungen
        /// </summary>
        Thread AcceptThread;
        ThreadStart AcceptThreadStart;


        string sServerPW;

        #region Definition für CyberBullets Server

        /// <summary>
        /// Gibt Arrays für den Speicher frei und erzeugt neuen Speicher.
        /// </summary>
        private void FreeAllRes()
        {
            // Only the references are dropped; sockets and threads in the old arrays are not
            // closed here, which is why StopServer closes them before calling this.
            oClient = new TcpClient[1000];
            iClients = 0;
            sRecvMessage = new string[1000];
            sNicknames = new string[1000];
            // Also clears the password, while Encrypter and Decrypter keep their key. SetPassword
            // must follow StartListen; until then the password is empty and "nick#" logs in.
            sServerPW = "";
            RecvThread = new Thread[1000];
            WriteLog("Alle Resourcen wieder freigegeben!");
        }

        /// <summary>
        /// Startet den Server Richtig
        /// </summary>
        /// <returns>0: Erfolg, 1=Serverstart gescheitert</returns>
        public int StartListen()
        {

            FreeAllRes();
            WriteLog("Initialisieren des Listeners gestartet");

            oServer = new TcpListener(IPAddress.Any, 55555);//Serversocket auf allen IP-Adressen des Hosts
            iClients = 0;//Setze die ClientZahl auf 0
            // Start throws if the port is already taken. That exception leaves this method, since
            // the return value 1 covers only a failed thread start.
            oServer.Start();//Fang an zu lauschen

            AcceptThreadStart = new ThreadStart(AcceptClients);
            AcceptThread = new Thread(AcceptThreadStart); //Erstelle einen neuen Thread, der neue Verbindungen annimmt.

            WriteLog("Starte Accepting Thread");
            try
            {
                AcceptThread.Start();//Starte die Asynchrone Resource

                WriteLog("Accepting Thread erfolgreich gestartet");
                return 0;
            }
            catch
            {
                WriteLog("Accepting Thread wurde nicht gestartet");
                return 1;
            }

        }

        /// <summary>
        /// Nimmt Clients an
        /// </summary>
        private void AcceptClients()
        {
            int i;
            Byte[] RecvBytes = new Byte[2048];
            Decoder d = System.Text.Encoding.UTF8.GetDecoder();
            while (true)
            {
                // Restarts at 1 each time, so the lowest slot whose receive thread has ended is
                // reused. This includes slots of rejected clients, which never get a thread.
                i = 1;
                while (i < RecvThread.Length && RecvThread[i] != null && RecvThread[i].IsAlive) //erste Nummer ohne laufenden Empfangsthread
                    i++;
                bool bAccepted = false;
                try
                {
                    oClient[i] = oServer.AcceptTcpClient();//akzeptiere neue Verbindung
                    bAccepted = true;
                    WriteLog("Client Nummer " + i.ToString() + " wurde accepted");
                    WriteLog("Client IP-Adresse: " + oClient[i].Client.RemoteEndPoint.ToString());


                    int len;
                    WriteLog("Client [" + i.ToString() + "] : warte auf AuthString");
                    char[] chars;
                    // The auth string is read as one plain UTF-8 chunk of up to 2048 bytes and is
                    // not decrypted. This thread waits here, so no other client is accepted until
                    // this one sends or fails.
                    len = oClient[i].Client.Receive(RecvBytes);
                    chars = new char[len];
                    len = d.GetChars(RecvBytes, 0, len, chars, 0); //Anzahl der Zeichen, mit Umlauten weniger als Bytes
                    string AntwortString = new System.String(chars, 0, len);
                    int j;
                    j = AntwortString.IndexOf('#');

                    string pw = j < 0 ? null : AntwortString.Substring(j + 1); //ohne '#' kein Passwort: wird abgewiesen
                   
                    WriteLog("Client [" + i.ToString() + "] : AuthString empfangen");
                    // Example: "bob#pw" gives nick "bob" and password "pw"; "bob" without '#'
                    // gives nick "" and no password.
                    sNicknames[i] = AntwortString.Substring(0, Math.Max(j, 0));

                    // Ordinal comparison. An accepted client gets no reply here, so the client's
                    // auth waits until the next broadcast.
                    if (pw == sServerPW)
                    {
                        WriteLog("Authentifizierung korrekt: Client [" + i.ToString() + "]");

                        RecvThread[i] = new Thread(new ParameterizedThreadStart(RecvMsg));
                        RecvThread[i].Start(i);

                        WriteLog("Client Recv Thread Nummer " + i.ToString() + "wurde gestartet");
                        // Keeps the highest slot so that SendMsg and StopServer, which loop up to
                        // iClients, reach every client; lower slots freed later stay in range.
                        iClients = Math.Max(iClients, i);
                    }
                    else
                    {
                        WriteLog("Authentifizierung fehlgeschlagen: Sende AuthKeyWord an Client [" + i.ToString() + "]");
                        // Sent before Disconnect so the client can read it. The nick stays in
                        // sNicknames until the slot is reused.
                        oClient[i].Client.Send(System.Text.Encoding.ASCII.GetBytes("*IP")); //Senden eines unverschlüsselten Fehlerwertes nur an diesen Client, den das Client Programm als Authentifizierungsfehler interpretieren kann
                        WriteLog("AuthKeyWord an Client [" + i.ToString() + "] gesendet");
                        oClient[i].Client.Disconnect(true);
                        oClient[i].Close();
                    }

                }
                catch
                {
                    WriteLog("Acception failed: " + i.ToString());
                    if (!bAccepted)
                        break; //scheitert das Annehmen selbst, etwa am gestoppten Listener, endet die Schleife
                    oClient[i].Close(); //scheitert nur die Anmeldung dieses Clients, werden die nächsten weiter angenommen
                }

            }

        }

        /// <summary>
        /// Streng Genommen nur ein StopListen, fährt erst alle Clients runter, gibt alle letzten Threads frei, gibt bis auf Server.log die offenen Resourcen wieder frei.
        /// </summary>
        /// <returns></returns>
        public int StopServer()
        {
            try
            {
                for (int i = 1; i <= iClients; i++)
                {
                    try
                    {
                        // A slot that was never used holds null here; its exception is caught per
                        // slot, so the loop goes on. Abort raises ThreadAbortException in RecvMsg,
                        // which lands in that method's catch block.
                        RecvThread[i].Abort();
                        WriteLog("RecvThread von " + i.ToString() + "gestoppt");
                        oClient[i].Client.Disconnect(false);
                        oClient[i].Client.Close();
                        oClient[i].Close();
                        WriteLog("Connections beendet");
                    }
                    catch
                    {
                        WriteLog("RecvThread kann nicht gestoppt werden: " + i.ToString());
                    }

                }
                for (int x = 0; x < 1000; x++) //Initilize Clients
                {
                    oClient[x] = new System.Net.Sockets.TcpClient();
                }
                iClients = 0;

                WriteLog("Stoppen des Servers...");
                // Stop comes first so that the blocking AcceptTcpClient throws and the accept loop
                // breaks on its own.
                oServer.Stop();
                AcceptThread.Abort();
                WriteLog("Acceptthread gestoppt");
                WriteLog("Lauschen gestoppt");
                oServer.Server.Close();
                WriteLog("Verbindungen erfolgreich getrennt");

                // The state is read right after Abort; a thread that is still unwinding or has
                // already finished takes the else branch.
                if (AcceptThread.ThreadState == ThreadState.Aborted)
                {
                    WriteLog("Server erfolgreich heruntergefahren");
                }
                else
                {

                    WriteLog("ACPT noch nicht heruntergefahren!...");

                }
                // Runs on both paths, so the arrays and the password are always reset; the log
                // file stays open.
                FreeAllRes();
                return 0; //erfolg:0
            }

            catch
            {
                WriteLog("Fehler beim Herunterfahren");
                FreeAllRes();
                return 1; //erfolg: 1, fehlerhaft
            }

        }


        /// <summary>
        /// Internes Log zur Darstellung des SocketEreignisse.
        /// </summary>
        /// <param name="sLoginfo">Ereignis für das geloggt werden soll</param>
        public string WriteLog(string sLoginfo)
        {
            lock (StreamWrite) //Accept-, Empfangsthreads und Aufrufer schreiben gleichzeitig
            {
                StreamWrite.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " +
                    sLoginfo);
                StreamWrite.Flush();
            }
            return DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " +
                sLoginfo;
        }



        /// <summary>
        /// Asynchrone Methode um eingehende Nachrichten zu verarbeiten.
        /// </summary>
        /// <param name="oClientNumber">Objekt (Int) welches den Client identifiziert von dem empfangen wird</param>
        private void RecvMsg(object oClientNumber)
        {
            int nClient = (int)oClientNumber;//Umrechnen des Identifikationsobjekts in Int

            Byte[] RecvBytes = new Byte[2048];
            Decoder d = System.Text.Encoding.UTF8.GetDecoder();
            WriteLog("Empfangen vorbereiten für Client: " + nClient.ToString());
            try
            {
                while (true)
                {
                    char[] chars;
                    // Each Receive chunk is taken as one message; no framing joins or splits them.
                    int len = oClient[nClient].Client.Receive(RecvBytes);//Empfange nachricht vom Client

                    // 0 bytes means the client closed its side.
                    if (len == 0)
                        break;

                    string recvString;
                    chars = new char[len];
                    len = d.GetChars(RecvBytes, 0, len, chars, 0); //Anzahl der Zeichen, mit Umlauten weniger als Bytes
                    recvString = new System.String(chars, 0, len);
                    // Holds only the latest message; a message not fetched by GetMsg before the
                    // next one arrives is lost.
                    sRecvMessage[nClient] = ProtokolDecoder(recvString);//empfangenen string in das Array legen, indiziert mit dem Objekt des Asynchronenaufrufes

                }
                KillClient(nClient);
            }
            catch
            {
                // Also reached when StopServer aborts this thread or when KillClient closes the
                // socket from SendMsg.
                WriteLog("Empfangen fehlgeschlagen: " + nClient.ToString());//Client kann nicht empfangen
                WriteLog("Client " + nClient.ToString() + "wird getrennt");
                try
                {
                    oClient[nClient].Client.Close();//Schließt die Client Verbindung hart
                    oClient[nClient].Close();//Trennt die Client Verbindung
                    // A fresh unconnected TcpClient keeps the slot non-null, so ClientConnected
                    // returns false without taking the null branch.
                    oClient[nClient] = new System.Net.Sockets.TcpClient();
                }
                catch { }
                WriteLog("Client " + nClient.ToString() + "wurde getrennt");
                sRecvMessage[nClient] = "";//Falls keine Nachricht empfangen wurde.

            }
        }

        /// <summary>
        /// Sndet eine Nachricht an alle Teilnehmer
        /// </summary>
        /// <param name="sMsg">Der zu versendende String</param>
        public void SendMsg(string sMsg)
        {
            byte[] bMsg;

            int i = 1;

            // Encoded and encrypted once; every client gets the same bytes.
            bMsg = System.Text.Encoding.UTF8.GetBytes(ProtokolEncoder(sMsg));

            // Covers every slot up to iClients, free ones too; a failing slot is killed and the
            // loop moves on.
            while (i <= iClients)
            {

                try
                {
                    WriteLog("Senden vorbereiten");
                    int ilen = oClient[i].Client.Send(bMsg);
                    WriteLog("Senden von " + ilen.ToString() + " Bytes nach: [" + i.ToString() + "] erfolgreich");
                    i++;

                }
                catch
                {
                    WriteLog("Senden der Nachricht fehlgeschlagen! " + i.ToString());
                    // Closing the socket makes that client's RecvMsg thread fail and end, which
                    // frees the slot for AcceptClients.
                    KillClient(i);
                    i++;
                }
            }
            WriteLog("Senden abgeschlossen...");
        }
        public string GetMsg(int iClient)
        {
            // Returns null for a slot that has received nothing since the last FreeAllRes, and ""
            // once a message has been fetched. An index outside 0 to 999 throws.
            string sOut = sRecvMessage[iClient];
            sRecvMessage[iClient] = "";
            return sOut;
        }

        /// <summary>
        /// Setzt das Serverpasswort
        /// </summary>
        /// <param name="sPW">Serverpasswort</param>
        public void SetPassword(string sPW)
        {
            // Also keys both ciphers. From here on, every message to and from all clients is
            // encrypted, with no per-client flag. A client encrypts only after its auth, so the
            // password it sends must match this one.
            sServerPW = sPW;
            Encrypter = new RijndaelEnhanced(sServerPW);
            Decrypter = new RijndaelEnhanced(sServerPW);
        }

        /// <summary>
        /// Gibt den Nick des ClientIndex zurück
        /// </summary>
        /// <param name="iClient">Integerwert eines verbundenen Clients</param>
        /// <returns>Den Nickname</returns>
        public string GetNick(int iClient)
        {
            // Not cleared on disconnect or rejection; check ClientConnected first.
            return sNicknames[iClient];
        }

        /// <summary>
        /// Methode die die empfangene Nachricht interpretiert und Zeilenumbrüche erkennt und ändert
        /// </summary>
        /// <param name="sEmpfangen">das empfangene Protokoll (String)</param>
        /// <returns>Interpretierten String für die RTB</returns>
        private string ProtokolDecoder(string sEmpfangen)
        {
            string sOut;
            string sKenner;
            string sString2;
            string decryptedstring;

            // Decrypts whenever SetPassword has run; unlike the client, there is no separate
            // switch.
            if (Decrypter != null)
            {
                if (sEmpfangen != "")
                {
                    decryptedstring = Decrypter.Decrypt(sEmpfangen);
                    WriteLog("Empfangene Nachricht decrypetet");
                }
                else
                {
                    decryptedstring = sEmpfangen;
                }
            }
            else
            {
                decryptedstring = sEmpfangen;
            }

            // Same "[K]text" format as the client's decoder: "[~]a+b~c" gives "a+b" and "c" on two
            // lines.
            if (decryptedstring.StartsWith("[") && decryptedstring.IndexOf(']') > 1)
            {//Ist der Inhalt des zu dekodierenden Strings Protokollinhalt?

                int index = decryptedstring.IndexOf(']');
                sKenner = decryptedstring.Substring(1, index - 1); //Der Kenner ist das Zeichen innerhalb der eckigen Klammern, welches die Zeilenumbrüche repräsentiert
                if (decryptedstring.Contains(sKenner))
                {
                    sString2 = decryptedstring.Substring(index + 1); //Index+1 weil sonst der Kenner mit eingereiht wird
                    sOut = sString2.Replace(sKenner, Environment.NewLine); // Setze die Zeilenumbrüche durch die zuvor vereinbarten Kennung wieder im String ein.

                }
                else
                {
                    sOut = decryptedstring;
                }
                WriteLog("Decoding Input");
                return sOut;



            }
            else
            {
                return decryptedstring;
            }
        }

        /// <summary>
        /// Methode um auf verschiedene Konventionen von Zeilenendkennzeichnungen in anderen Programmen einzugehen. Damit sie auch in der CyberBullets Client oder WebClient
        /// ordungsgemäß dargestellt werden. Dabei werden alle Aber auch die klassische Kennung für WindowsZeilenschaltungen interpretiert. So funktionieren auch Abenteuer
        /// die mit einem Windowsprogramm erstellt worden sind.
        /// </summary>
        /// <param name="sSenden">String der gesendet werden soll</param>
        /// <returns>interpretierter String der den Zeilenumbruch besser repräsentiert</returns>
        private string ProtokolEncoder(string sSenden)
        {
            string sOut;//Outputstring (return)
            if (sSenden.Contains('\n') || sSenden.StartsWith("["))
            {//Zeilenumbrüche oder eine Klammer am Anfang: mit Kenner senden, damit der Empfänger den Text nicht falsch deutet
                WriteLog("Encoding Output");
                string sKenner = new[] { "+", "~", "|", "^" }.FirstOrDefault(k => !sSenden.Contains(k)) ?? "+"; //"+" als Kenner für den Zeilenumbruch, kommt es im Text vor, ein anderes Zeichen
                sOut = "[" + sKenner + "]" + sSenden.Replace("\r\n", "\n").Replace("\n", sKenner);
                string encrypedout;
                if (Encrypter != null)
                {
                    encrypedout = Encrypter.Encrypt(sOut);
                    WriteLog("Output mit SHA-1 encryptet");
                }
                else
                {
                    encrypedout = sOut;
                }
                return encrypedout;

            }
            if (sSenden.Contains(Environment.NewLine))
            {
                sOut = "[+]" + sSenden.Replace(Environment.NewLine, "+"); //Zeilenumbruch in [+][+]
                string encrypedout;
                if (Encrypter != null)
                {
                    encrypedout = Encrypter.Encrypt(sOut);
                    WriteLog("Output mit SHA-1 encryptet");
                }
                else
                {
                    encrypedout = sOut;
                }
                return encrypedout;
            }
            else
            {
                string encrypedout;
                if (Encrypter != null)
                {
                    encrypedout = Encrypter.Encrypt(sSenden);
                    WriteLog("Output mit SHA-1 encryptet");
                }
                else
                {
                    encrypedout = sSenden;
                }
                return encrypedout;
            }

        }

        /// <summary>
        /// Prüft ob ein Client noch connected ist
        /// </summary>
        /// <param name="iClientIndex">Der Index des Clients</param>
        /// <returns>TRUE ist Connected, FALSE = Disconnected</returns>
        public bool ClientConnected(int iClientIndex)
        {
            
            // Connected reflects only the last send or receive, so a client that left quietly
            // counts as connected until one of them fails.
            if (oClient[iClientIndex] != null && oClient[iClientIndex].Client != null)
            {
                if (oClient[iClientIndex].Connected == true && oClient[iClientIndex].Client.Connected == true)
                {
                    return true;
                }
                else
                {
                    // The check itself closes the client when it finds it disconnected.
                    oClient[iClientIndex].Close();
                    return false;

                }
            }
            else
            {
                WriteLog("ClientIndex: " + iClientIndex.ToString() + " = NULL");
                return false;
            }
        }

        /// <summary>
        /// Räumt eine verbindung auf bzw kickt den User
        /// </summary>
        /// <param name="iClientIndex">Der Index des Clients</param>
        private void KillClient(int iClientIndex)
        {
            try
            {
                // Close(2) waits up to 2 seconds for queued data before closing.
                oClient[iClientIndex].Client.Close(2);//Kickt den User
                oClient[iClientIndex].Close();
                // The receive thread is not touched here; it ends when its next Receive fails on
                // the closed socket.
                oClient[iClientIndex] = new System.Net.Sockets.TcpClient();
            }
            catch
            {
                WriteLog("Client " + iClientIndex.ToString() + " konnte nicht getötet werden");
            }
        }
        #endregion
    }

}
