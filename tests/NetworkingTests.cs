/*
 * Runs the PriveLio server and client against each other on loopback. A server is started and
 * given its password, then clients log in either through NetworkingClient or through bare sockets
 * that send "nick#password". The tests check slot numbers, nicknames, messages both ways and
 * shutdown. Logins and messages reach the server asynchronously, so the tests poll in 50 ms steps
 * for about five seconds before asserting. Each test stops the server so the fixed port is free
 * for the next one.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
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
        private static NetworkingServer StartServer(string password = "geheim")
        {
            NetworkingServer server = new NetworkingServer();
            // StartListen reports success with 0; any other value fails here, before a client
            // tries to connect.
            Assert.Equal(0, server.StartListen());
            server.SetPassword(password);
            return server;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // The condition is read into met inside the loop test, so the value asserted is the
            // last one read: at most 100 reads, about five seconds of sleeping. For example, a
            // true third read comes after two 50 ms sleeps.
            bool met = false;
            for (int i = 0; i < 100 && !(met = condition()); i++)
                Thread.Sleep(50);
            Assert.True(met);
        }

        /// <summary>A bare socket that sends the login string; the server answers a good one with nothing.</summary>
        private static TcpClient RawLogin(NetworkingServer server, string auth)
        {
            TcpClient raw = new TcpClient("127.0.0.1", 55555) { ReceiveTimeout = 3000 };
            raw.Client.Send(Encoding.UTF8.GetBytes(auth));
            // The nick is everything before the first '#', so "Anna#geheim" waits until slot 1, 2
            // or 3 holds "Anna".
            WaitFor(() => Slot(server, auth.Split('#')[0]) > 0);
            Thread.Sleep(200); // the receive thread starts
            return raw;
        }

        private static int Slot(NetworkingServer server, string nick)
        {
            // FirstOrDefault gives 0 when none of slots 1 to 3 holds the nick, which is why
            // RawLogin waits for a result above 0.
            return Enumerable.Range(1, 3).FirstOrDefault(k => server.GetNick(k) == nick);
        }

        private static int Received(TcpClient raw)
        {
            // Returns the count of bytes read, at most 4096; 0 means the peer closed the
            // connection, while a silent peer makes Receive throw once ReceiveTimeout runs out.
            return raw.Client.Receive(new byte[4096]);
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
                // ConnectToCBServer returns only after the server's first message, so it runs on
                // its own thread; auth starts at -5 so a login that never finishes cannot pass as
                // 0.
                Thread login = new Thread(() => auth = client.ConnectToCBServer("127.0.0.1", 55555, "Bob", "geheim"));
                login.Start();
                for (int i = 0; i < 100 && server.iClients < 1; i++)
                    Thread.Sleep(50);
                server.SendMsg("Willkommen"); // the login waits for the server's first message
                Assert.True(login.Join(5000));
                Assert.Equal(0, auth);
                // The first client to log in takes slot 1.
                Assert.Equal("Bob", server.GetNick(1));

                server.SendMsg("Grüße\nZeile 2");
                // The "\n" sent by the server comes out as Environment.NewLine at the client.
                Assert.Equal("Grüße" + Environment.NewLine + "Zeile 2", client.RecvMsg());
                client.SendMsg("Danke");
                string got = null;
                // GetMsg gives null or an empty string until the client's message has arrived.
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
                // In finally so the port is released even when an assertion above fails.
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
                // Anna holds a slot first, so the test can see that the refused login takes no
                // slot and sends her nothing.
                TcpClient anna = RawLogin(server, "Anna#geheim");
                int auth = -5;
                // "Incorrect Passwort" is shown in a message box, closed here.
                Assert.Single(Boxes.Dismiss(() => auth = new NetworkingClient().ConnectToCBServer("127.0.0.1", 55555, "Eve", "falsch")));
                Assert.Equal(1, auth);
                Assert.Equal(1, server.iClients);
                Assert.Equal(0, anna.Available); // the refusal goes to Eve alone
                anna.Close();
            }
            finally
            {
                server.StopServer();
            }
        }

        [Fact]
        public void UnreachableServerGivesMinusOne()
        {
            TestEnv.NewWorkDir();
            // Binding to port 0 lets the system pick a free port; stopping the listener leaves
            // that port closed, so the connect is refused and the client returns -1.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            int auth = -5;
            Boxes.Dismiss(() => auth = new NetworkingClient().ConnectToCBServer("127.0.0.1", port, "Bob", "geheim"));
            Assert.Equal(-1, auth);
        }

        [Fact]
        public void UmlautLoginAndTextWithBracketsPlusAndCrLfCrossUnchanged()
        {
            TestEnv.NewWorkDir();
            // Both the password and the nick carry an umlaut, so the login has to carry non-ASCII
            // text intact.
            NetworkingServer server = StartServer("Schlüssel");
            try
            {
                NetworkingClient client = new NetworkingClient();
                int auth = -5;
                // A background thread cannot keep the test process alive if the login never
                // returns.
                Thread login = new Thread(() => auth = client.ConnectToCBServer("127.0.0.1", 55555, "Jürgen", "Schlüssel")) { IsBackground = true };
                login.Start();
                WaitFor(() => server.iClients >= 1);
                server.SendMsg("Willkommen");
                Assert.True(login.Join(5000));
                Assert.Equal(0, auth);
                Assert.Equal("Jürgen", server.GetNick(1));

                // Brackets and plus pass unchanged, and "\r\n" arrives as Environment.NewLine.
                server.SendMsg("[Zitat] 1+1=2\r\nC++");
                Assert.Equal("[Zitat] 1+1=2" + Environment.NewLine + "C++", client.RecvMsg());
                foreach (string text in new[] { "Hallo [Welt]", "[Gruß] ok" })
                {
                    client.SendMsg(text);
                    string got = null;
                    // got is assigned inside the lambda, so after the wait it holds the text
                    // GetMsg last returned.
                    WaitFor(() => !string.IsNullOrEmpty(got = server.GetMsg(1)));
                    Assert.Equal(text, got);
                }
                client.DisconnectFromServer();
            }
            finally
            {
                server.StopServer();
            }
        }

        [Fact]
        public void LoginWithoutSeparatorAndLeavingClientsKeepTheOthersServed()
        {
            TestEnv.NewWorkDir();
            NetworkingServer server = StartServer();
            try
            {
                new TcpClient("127.0.0.1", 55555).Close(); // an empty login
                TcpClient reset = new TcpClient("127.0.0.1", 55555);
                // Linger on with a zero timeout makes Close reset the connection instead of ending
                // it normally.
                reset.Client.LingerState = new LingerOption(true, 0);
                reset.Close(); // an empty login that ends in a reset
                using (TcpClient nameOnly = new TcpClient("127.0.0.1", 55555) { ReceiveTimeout = 3000 })
                {
                    // A login without '#' is answered with three bytes instead of being accepted.
                    nameOnly.Client.Send(Encoding.UTF8.GetBytes("Gast"));
                    Assert.Equal(3, Received(nameOnly)); // "*IP"
                }
                TcpClient a = RawLogin(server, "Anna#geheim");
                TcpClient b = RawLogin(server, "Bert#geheim");
                a.Close();
                WaitFor(() => !server.ClientConnected(1));
                Assert.False(server.ClientConnected(1)); // polled again
                // Sending still reaches Bert although slot 1 has gone.
                server.SendMsg("Hallo");
                Assert.True(Received(b) > 0);
                // Carl logs in after a client has left, so his slot is looked up by nick rather
                // than assumed.
                TcpClient c = RawLogin(server, "Carl#geheim");
                server.SendMsg("Hallo");
                Assert.True(Received(b) > 0);
                Assert.True(Received(c) > 0);
                c.Close();
                WaitFor(() => !server.ClientConnected(Slot(server, "Carl")));
                Assert.Equal(0, server.StopServer());
                Assert.Equal(0, Received(b)); // closed by the server
                b.Close();
            }
            finally
            {
                // On the normal path this runs after the stop above; its result is not checked.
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
                // A wrong pass phrase may throw CryptographicException or return other text; both
                // are accepted, and after a throw other stays null, which also differs from the
                // plaintext.
                other = new RijndaelEnhanced("falsch").Decrypt(cipher);
            }
            catch (CryptographicException)
            {
            }
            Assert.NotEqual("Grüße", other);
        }
    }
}
