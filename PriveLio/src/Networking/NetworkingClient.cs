using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using PriveLio.Cryptic;
using PriveLio.SkinLib;
using PriveLio.Logging;



namespace PriveLio.Networking
{
    public class NetworkingClient
    {
        private TcpClient ClientSocket;
        /// <summary>
        /// Opened as soon as the object is created, and it replaces any earlier client.log.
        /// </summary>
        public StreamWriter StreamWrite = new StreamWriter("client.log");


        #region Encryption
        private RijndaelEnhanced Encrypter;
        private RijndaelEnhanced Decrypter;
        /// <summary>
        /// Governs only SendMsg and RecvMsg; the auth string is sent unencrypted either way.
        /// </summary>
        private bool Encryption;
        #endregion

        public bool Connected;
        #region Methoden

        /// <summary>
        /// Schreiben in die openLog Datei, wenn diese offen ist
        /// </summary>
        /// <param name="sLoginfo">Loginformation</param>
        public void WriteLog(string sLoginfo)
        {
            // Failures are swallowed so that logging never stops a network call.
            try
            {
                if (StreamWrite != null)
                {
                    StreamWrite.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " +
                        sLoginfo);
                    StreamWrite.Flush();
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Setzt eine Verbindung mit ClientSocket zum Server auf
        /// </summary>
        /// <param name="sIPAdress">IP-Adresse des CyberBullets Servers</param>
        /// <param name="iPort">Port des CyberBullets Servers</param>
        public void ConnectToServer(string sIPAdress, int iPort)
        {
            // The constructor connects synchronously. Only SocketException is caught, so a null
            // address or an out-of-range port reaches the caller.
            try
            {
                ClientSocket = new TcpClient(sIPAdress, iPort); //Versuche zum Host zu verbinden, zu erreichen durch übergeben der IP-Adresse und TCP-Port als Parameter

                if (ClientSocket.Connected)
                {
                    Connected = true;
                    WriteLog("Connectet to Server: " + sIPAdress + " [" + iPort.ToString() + "]");
                }
                else
                {
                    Connected = false;
                }
            }
            catch (SocketException sex)
            {
                System.Windows.Forms.MessageBox.Show("Verbindung kann nicht aufgebaut werden! Richtige Verbindungsdaten?");//Falls die Verbindung nicht hergestellt werden kann
                WriteLog("Connection to Server failed: " + sex.Message);
                Connected = false;
            }
            // Runs on success and failure alike; encryption stays off until AuthToCBServer
            // switches it on.
            Encryption = false;
        }

        /// <summary>
        /// Verbindungsaufbau zum CyberBullets Server über Winsock
        /// </summary>
        /// <param name="sIPAdressIn">IP-Adresse des CyberBullets Server als String</param>
        /// <param name="iPort">Port des CyberBullets Server als Integer</param>
        /// <param name="sNick">Nickname des Users der eine Verbindung aufbauen möchte als String</param>
        /// <param name="sPass">Das Passwort des CyberBullets Server als String</param>
        public int ConnectToCBServer(string sIPAdressIn, int iPort, string sNick, string sPass)
        {

            // Authentication runs even when the connect failed; it then returns -1 because
            // Connected is false.
            ConnectToServer(sIPAdressIn, iPort);
            int iReturn = AuthToCBServer(sNick, sPass); //Sende Authentifizierungsstring zum Host
            WriteLog("Authreturn: " + iReturn.ToString());
            return iReturn;
        }


        /// <summary>
        /// Authentifiziert den User per Server-Passwort am CyberBullets Server
        /// </summary>
        /// <param name="sNickname">Nickname des Users</param>
        /// <param name="sPasswort">Das allgemeine Serverpasswort</param>
        /// <returns>Returns 0, 1, 2 OR -1: 0 = Success, 1 = falsches PW, 2 = ServerFull, -1 = unbekannter Fehler</returns>
        private int AuthToCBServer(string sNickname, string sPasswort)
        {

            // The server splits at the first '#', so the nickname must not contain one, but the
            // password may. Example: "bob#a#b" gives nick "bob" and password "a#b".
            string sAuthString = sNickname + "#" + sPasswort; //Bastle den AuthString zusammen

            byte[] ByteSendeArray = System.Text.Encoding.UTF8.GetBytes(sAuthString); //Konvertiere den Authstring in ein Byte-Array
            char[] chars;
            Decoder d = System.Text.Encoding.ASCII.GetDecoder();
            int chrlen, len;
            string AntwortString;
            Byte[] RecvBytes = new Byte[2048];
            // Keyed from the password before the connection is checked, so Encryption is on
            // afterwards even when this returns -1.
            Encrypter = new RijndaelEnhanced(sPasswort);
            Decrypter = new RijndaelEnhanced(sPasswort);
            Encryption = true;
            if (Connected && ClientSocket.Connected)
            {//Checke Verbindung
                WriteLog("Authentifizierung gestartet");
                try
                {
                    WriteLog("Sende AuthString");
                    ClientSocket.Client.Send(ByteSendeArray);//Sende den AuthString zum Server
                    WriteLog("AuthString gesendet");
                }
                catch (SocketException sex)
                {
                    System.Windows.Forms.MessageBox.Show(sex.Message);
                    WriteLog("Authentifizierung fehlgeschlagen: " + sex.Message);
                }
                // Runs even if the send failed. Receive blocks until the server sends something.
                // The server's accept loop answers only a rejected login, so after an accepted one
                // this waits for the next broadcast; that broadcast is consumed here and never
                // reaches RecvMsg.
                try
                {
                    WriteLog("Empfangen des AuthKeyWords gestartet");
                    // 0 bytes means the server closed the connection; the empty reply then falls
                    // through to -1. Only the first 2048 bytes are read.
                    len = ClientSocket.Client.Receive(RecvBytes);//len > 0 ok
                    chars = new char[len];
                    d.GetChars(RecvBytes, 0, len, chars, 0);
                    AntwortString = new System.String(chars);
                    WriteLog("Empfangen des AuthKeyWords erfolgreich abgeschlossen");
                    WriteLog("AuthKeyword: " + AntwortString);
                    if (AntwortString != "")
                    {
                        // Any non-empty reply other than "*IP" or "*SF" counts as success.
                        switch (AntwortString)
                        {
                            case "*IP":
                                System.Windows.Forms.MessageBox.Show("Incorrect Passwort");
                                return 1;
                            case "*SF":
                                System.Windows.Forms.MessageBox.Show("Server is full");
                                return 2;
                            default: return 0;
                        }
                    }
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Verbindung kann nicht aufgebaut werden! Richtige Verbindungsdaten?");//Falls die Verbindung nicht hergestellt werden kann
                    WriteLog("Authentifizierung unterbrochen");
                }
            }
            return -1; //keine Verbindung, Senden/Empfangen gescheitert oder keine Antwort

        }

        /// <summary>
        /// Methode um sich sauber vom Server zu trennen und von ihm trennen zu lassen
        /// </summary>
        public void DisconnectFromServer()
        {
            try
            {
                WriteLog("ClientSocket.Close() gestartet");
                // Throws, and is reported as an error, when ConnectToServer never created a
                // socket; Connected then keeps its old value.
                ClientSocket.Client.Disconnect(false);//Sende ne Trennungsanfrage an den ClientSocket
                ClientSocket.Client.Close();          //Schließe das Socket
                ClientSocket.Close();                 //Andernfalls schließen
                WriteLog("ClientSocket.Close() erfolgreich");
                Connected = false;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Disconnect failed, unknown error 0x000!");
                WriteLog("ClientSocket.Close() fehlerhaft beendet");
            }
        }

        /// <summary>
        /// Sendet einen String in normalen ASCII-Zeichencode via Socket zum Server
        /// </summary>
        /// <param name="sMsg">Die zu sendende Nachricht als String</param>
        public void SendMsg(string sMsg)
        {
            byte[] bMsg2;
            // Encoding runs before the checks. When the client is not connected, the message is
            // dropped without notice.
            bMsg2 = System.Text.Encoding.UTF8.GetBytes(ProtokolEncoder(sMsg));

            if (Connected)
            {
                if (ClientSocket.Connected)
                {
                    try
                    {
                        WriteLog("Senden vorbereiten");
                        int ilen = ClientSocket.Client.Send(bMsg2); //Sende die Nachricht als ein Bytearray

                        WriteLog("Senden von " + ilen.ToString() + " Bytes erfolgreich");
                       
                    }
                    catch (SocketException sex)
                    {
                        // Once this is false, later SendMsg and RecvMsg calls do nothing until
                        // ConnectToServer runs again.
                        Connected = false;
                        WriteLog("Senden fehlgeschlagen: " + sex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Erhalten einer Nachricht via Socket
        /// </summary>
        /// <returns>String mit empfangener Nachricht</returns>
        public string RecvMsg()
        {
            byte[] RecvBytes = new byte[2048];
            Decoder d = System.Text.Encoding.UTF8.GetDecoder();

            if (Connected)
            {
                if (ClientSocket.Connected)
                {
                    try
                    {
                        WriteLog("Empfangen vorbereiten");
                        char[] chars;

                        // Blocks until data arrives. One call is taken as one whole message of up
                        // to 2048 bytes, with no framing between messages.
                        int len = ClientSocket.Client.Receive(RecvBytes);
                        Connected = len > 0; //0 Bytes: der Server hat die Verbindung geschlossen
                        string recvString;
                        chars = new char[len];
                        int nChars = d.GetChars(RecvBytes, 0, len, chars, 0); //Anzahl der Zeichen, mit Umlauten weniger als Bytes
                        recvString = new System.String(chars, 0, nChars);
                        WriteLog("Empfangen von " + len.ToString() + " Bytes erfolgreich");
                        // On 0 bytes this decodes "" and returns "".
                        return ProtokolDecoder(recvString);
                    }
                    catch (SocketException sex)
                    {
                        Connected = false;
                        WriteLog("Empfangen fehlgeschlagen: " + sex.Message);
                        return "";
                    }

                }
                else
                {

                    return "";
                }
            }
            else
            {

                return "";
            }

        }

        /// <summary>
        /// Methode die die empfangene Nachricht interpretiert und Zeilenumbrüche erkennt und ändert
        /// </summary>
        /// <param name="sEmpfangen">das empfangene Protokoll (String)</param>
        /// <returns>Interpretierten String für die RTB</returns>
        private string ProtokolDecoder(string sEmpfangen)
        {
            string sKenner;
            string sString;
            string sString2;
            string decryptedstring;

            // Decrypts only after AuthToCBServer has switched encryption on; empty input is passed
            // through unchanged.
            if (Decrypter != null && Encryption)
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

            // The format is "[K]text", where K is the marker text between the brackets and is at
            // least one character long. Example: "[+]Hallo+Welt" gives "Hallo" and "Welt" on two
            // lines. Plain text that starts with "[" and contains a "]" is read the same way,
            // which is why the encoder prefixes such text.
            if (decryptedstring.StartsWith("[") && decryptedstring.IndexOf(']') > 1)
            {//Ist der Inhalt des zu dekodierenden Strings Protokollinhalt?

                int index = decryptedstring.IndexOf(']');
                sKenner = decryptedstring.Substring(1, index - 1); //Der Kenner ist das Zeichen innerhalb der eckigen Klammern, welches die Zeilenumbrüche repräsentiert
                if (decryptedstring.Contains(sKenner))
                {
                    sString2 = decryptedstring.Substring(index + 1); //Index+1 weil sonst der Kenner mit eingereiht wird
                    sString = sString2.Replace(sKenner, Environment.NewLine); // Setze die Zeilenumbrüche durch die zuvor vereinbarten Kennung wieder im String ein.
                }
                else
                {
                    sString = decryptedstring;
                }
                return sString;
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
            string sOut;
            if (sSenden.Contains('\n') || sSenden.StartsWith("["))
            {//Zeilenumbrüche oder eine Klammer am Anfang: mit Kenner senden, damit der Empfänger den Text nicht falsch deutet
                WriteLog("Encoding Output");
                // If all four characters occur in the text, "+" is used anyway, and literal "+"
                // signs come back as line breaks. Example: "a+b\nc" gives "[~]a+b~c".
                string sKenner = new[] { "+", "~", "|", "^" }.FirstOrDefault(k => !sSenden.Contains(k)) ?? "+"; //"+" als Kenner für den Zeilenumbruch, kommt es im Text vor, ein anderes Zeichen
                // CRLF is folded to LF first, so each line break becomes one marker rather than a
                // marker plus a stray "\r". Text that starts with "[" but has no line breaks still
                // gets a prefix: "[x]" becomes "[+][x]", which decodes back to "[x]".
                sOut = "[" + sKenner + "]" + sSenden.Replace("\r\n", "\n").Replace("\n", sKenner);
                string encrypedout;
                if (Encrypter != null && Encryption)
                {
                    // The marker is added before encryption; the receiving decoder decrypts first
                    // and then reads it.
                    encrypedout = Encrypter.Encrypt(sOut);
                    WriteLog("Output encrypetet");
                }
                else
                {
                    encrypedout = sOut;
                }
                return encrypedout;
            }
            if (sSenden.Contains(Environment.NewLine))
            {
                sOut = "[+]" + sSenden.Replace(Environment.NewLine, "+");
                string encrypedout;
                if (Encrypter != null && Encryption)
                {
                    encrypedout = Encrypter.Encrypt(sOut);
                    WriteLog("Output encrypetet");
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
                if (Encrypter != null && Encryption)
                {
                    encrypedout = Encrypter.Encrypt(sSenden);
                    WriteLog("Output encrypetet");
                }
                else
                {
                    encrypedout = sSenden;
                }
                return encrypedout;
            }

        }
        #endregion
    }
}
