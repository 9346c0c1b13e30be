using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using PriveLio.Cryptic;
using PriveLio.Networking;
using Xunit;

namespace XPlay.Tests
{
    /// <summary>PriveLio's server and client on loopback (StartListen binds port 55555).</summary>
    public class NetworkingTests
    {
        /// <summary>StartListen clears the password, so it is set afterwards.</summary>
        private static NetworkingServer StartServer()
        {
            NetworkingServer server = new NetworkingServer();
            Assert.Equal(0, server.StartListen());
            server.SetPassword("geheim");
            return server;
        }

        [Fact]
        public void LoginThenEncryptedMessagesBothWaysThenStop()
        {
            TestEnv.NewWorkDir();
            NetworkingServer server = StartServer();
            try
            {
                NetworkingClient client = new NetworkingClient();
                int auth = -5;
                Thread login = new Thread(() => auth = client.ConnectToCBServer("127.0.0.1", 55555, "Bob", "geheim"));
                login.Start();
                for (int i = 0; i < 100 && server.iClients < 1; i++)
                    Thread.Sleep(50);
                server.SendMsg("Willkommen"); // the login waits for the server's first message
                Assert.True(login.Join(5000));
                Assert.Equal(0, auth);
                Assert.Equal("Bob", server.GetNick(1));

                server.SendMsg("Grüße\nZeile 2");
                Assert.Equal("Grüße" + Environment.NewLine + "Zeile 2", client.RecvMsg());
                client.SendMsg("Danke");
                string got = null;
                for (int i = 0; i < 100 && string.IsNullOrEmpty(got); i++)
                {
                    Thread.Sleep(50);
                    got = server.GetMsg(1);
                }
                Assert.Equal("Danke", got);
                client.DisconnectFromServer();
            }
            finally
            {
                Assert.Equal(0, server.StopServer());
            }
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 55555));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithOne()
        {
            TestEnv.NewWorkDir();
            NetworkingServer server = StartServer();
            try
            {
                int auth = -5;
                // "Incorrect Passwort" is shown in a message box, closed here.
                Assert.Single(Boxes.Dismiss(() => auth = new NetworkingClient().ConnectToCBServer("127.0.0.1", 55555, "Eve", "falsch")));
                Assert.Equal(1, auth);
                Assert.Equal(0, server.iClients);
            }
            finally
            {
                server.StopServer();
            }
        }

        [Fact]
        public void CipherTextOfOnePassPhraseDoesNotDecryptUnderAnother()
        {
            string cipher = new RijndaelEnhanced("geheim").Encrypt("Grüße");
            string other = null;
            try
            {
                other = new RijndaelEnhanced("falsch").Decrypt(cipher);
            }
            catch (CryptographicException)
            {
            }
            Assert.NotEqual("Grüße", other);
        }
    }
}
