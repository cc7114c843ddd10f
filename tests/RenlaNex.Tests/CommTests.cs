using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The connection tab's TCP side against a peer on 127.0.0.1 that answers as the device does.
    /// </summary>
    [Collection("Program")]
    public class CommTests : IDisposable
    {
        /// <summary>
        /// The peer is listening before the constructor connects to its port.
        /// </summary>
        readonly Peer peer = new Peer();
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Kept so Dispose can put the program's label folder back.
        /// </summary>
        readonly string klasor = ZensaTo.Klasor_Label;

        // Connected as a client from the connection tab, in TCP mode.
        public CommTests()
        {
            TheProgram.Tab(4);
            Directory.CreateDirectory(folder);
            ZensaTo.Klasor_Label = folder;
            PortControl.chb_Seri_TCP_Haberlesme.Checked = false;
            PortControl.chb_ServerClient.Checked = false;
            PortControl.tb_IpName.Text = "127.0.0.1";
            PortControl.tb_PortName.Text = peer.Port.ToString();
            // PortSlot_Click toggles the port, so here it opens it.
            PortControl.PortSlot_Click();
            Assert.True(PortControl.TCP_portOpen);
        }

        public void Dispose()
        {
            // Only while still open, since the call toggles and would otherwise reopen the port.
            if (PortControl.TCP_portOpen) PortControl.PortSlot_Click();
            peer.Stop();
            // The file from the send test; File.Delete does nothing if it is absent.
            File.Delete(folder + "\\L1.bin");
            ZensaTo.Klasor_Label = klasor;
            ZensaTo.PortMod = 0;
            SeriComPort.chkb_ComportDataYonlendir.Checked = SeriComPort.chkb_TerminalGoster.Checked = false;
            TheProgram.Tab(0);
        }

        [ProgramFact]
        public void TcpSendDeliversTheWholeFileInChunksAndTcpReadBringsItBack()
        {
            // 1000 bytes cycling 'A'..'Z'.
            byte[] label = Enumerable.Range(0, 1000).Select(i => (byte)('A' + i % 26)).ToArray();
            // The same path as ZensaTo's serial send builds.
            File.WriteAllBytes(folder + "\\L1.bin", label);

            PortControl.TCP_Send("L1.bin");
            Assert.Equal(label, peer.Files["L1.bin"]);
            // The peer counts each segment between open and close; 1000 bytes arrive as 8 of them.
            Assert.Equal(8, peer.Chunks);
            Assert.Equal(0, ZensaTo.PortMod);

            // Buffer.txt is in the working directory. It is removed first so the check sees only
            // this read's output.
            File.Delete("Buffer.txt");
            PortControl.TCP_Read("L1.bin");
            // The read finishes on the UI loop, so messages are pumped until PortMod drops back to
            // 0.
            TheProgram.Pump(() => ZensaTo.PortMod == 0);
            Assert.Equal(label, File.ReadAllBytes("Buffer.txt"));
        }

        [ProgramFact]
        public void ReplyIsSeenByASenderWaitingOnTheUiThread()
        {
            // OnePluSend_TCP sleeps on the UI thread after "f_close" and then reads the reply from
            // the client row.
            ZensaTo.PortMod = 2;
            // "f_openWS" never gets "dosya_var" from the peer, so the open always succeeds here.
            PortControl.PortSendTcp("f_openWS Plu.txt" + ZensaTo.SonChr);
            Thread.Sleep(200);
            PortControl.PortSendTcp("f_close  " + ZensaTo.SonChr + "\r\n");
            Thread.Sleep(500);
            // The reply keeps its "\r\n".
            Assert.Equal("f_close ok\r\n", PortControl.lstV_Clients.Items[PortControl.selPort].SubItems[2].Text);
            // Because of that trailing "\r\n", a compare with "f_close ok" gives -1, not 0.
            Assert.Equal(-1, string.Compare("f_close ok", PortControl.lstV_Clients.Items[PortControl.selPort].SubItems[2].Text));
        }

        [ProgramFact]
        public void WeightFrameSplitOverTwoPacketsReachesTheTerminalWhole()
        {
            SeriComPort.chkb_ComportDataYonlendir.Checked = true;
            SeriComPort.chkb_TerminalGoster.Checked = true;
            SeriComPort.rtb_Ekran.Clear();
            // The 20 ms pause makes the two writes likely to arrive as separate reads, so the
            // frame must be joined.
            peer.Send("ST,GS,+    12");
            Thread.Sleep(20);
            peer.Send("3.5,T=   12.0,kg\r\n");
            TheProgram.Pump(() => SeriComPort.rtb_Ekran.Text.Contains("kg"));
            // Trim drops the frame's line end.
            Assert.Equal("ST,GS,+    123.5,T=   12.0,kg", SeriComPort.rtb_Ekran.Text.Trim());
        }

        [ProgramFact]
        public void ProductSentFromThePluTabReachesTheDeviceAndIsMarkedSent()
        {
            // The finally block deletes Sıra No 7 and rereads the table, so later tests see it as
            // before.
            dbApplication.Db_Command(ZensaTo.DbFileName, "insert into PLU_01 ([01SiraNo], [02Adi], [08Price]) values (7, 'ELMA', '1250')", "");
            try
            {
                TheProgram.Tab(1);
                Plu.Plu_Read(0);
                Plu.PluSearch();
                Plu.dataGridView_Plu.ClearSelection();
                Plu.dataGridView_Plu.Rows[0].Selected = true;
                string line = Plu.Plu_Doldur(0, Plu.dataGridView_Plu);

                // Its "sent" message closes itself.
                ZensaTo.bt_Ust_[6].PerformClick();

                // Announced by its number, then the whole line in chunks, in code page 1254.
                Assert.StartsWith("00007~ELMA            ~", line);
                // The peer keeps only what follows the open, so the "f_urun 00007" announcement is
                // part of the file's data.
                Assert.Equal("f_urun 00007" + line, Encoding.GetEncoding(1254).GetString(peer.Files["Plu.txt"]));
                Assert.Equal("True", ZensaTo.dt_PluIn.Rows[0]["PluSend"].ToString());
            }
            finally
            {
                dbApplication.Db_Command(ZensaTo.DbFileName, "delete from PLU_01 where [01SiraNo]=7", "");
                Plu.Plu_Read(0);
            }
        }

        [ProgramFact]
        public void ProductIsMarkedSentWhileTheTerminalShowsTheReplies()
        {
            // The send sleeps on the UI thread until it reads the close's reply.
            SeriComPort.chkb_TerminalGoster.Checked = true;
            // The same send, now with the terminal also showing the replies.
            ProductSentFromThePluTabReachesTheDeviceAndIsMarkedSent();
        }

        [ProgramFact]
        public void ProductIsNotMarkedSentWhenTheDeviceAnswersTheCloseWithAnError()
        {
            dbApplication.Db_Command(ZensaTo.DbFileName, "insert into PLU_01 ([01SiraNo], [02Adi], [08Price]) values (8, 'ARMUT', '990')", "");
            try
            {
                TheProgram.Tab(1);
                Plu.Plu_Read(0);
                Plu.PluSearch();
                Plu.dataGridView_Plu.ClearSelection();
                Plu.dataGridView_Plu.Rows[0].Selected = true;
                // Set before the click, so only this send's close gets the error.
                peer.CloseReply = "hata\r\n";

                ZensaTo.bt_Ust_[6].PerformClick();

                // Reread from the database, so the flag checked is the stored one.
                Plu.Plu_Read(0);
                Assert.NotEqual("True", ZensaTo.dt_PluIn.Rows[0]["PluSend"].ToString());
            }
            finally
            {
                dbApplication.Db_Command(ZensaTo.DbFileName, "delete from PLU_01 where [01SiraNo]=8", "");
                Plu.Plu_Read(0);
            }
        }

        [ProgramFact]
        public void ClosedPortsSendNothingAndDoNotThrow()
        {
            // ConnectRapor sends weighing commands without looking at the port first.
            PortControl.PortSlot_Click();
            Assert.False(PortControl.TCP_portOpen);
            Assert.Null(PortControl.client);
            // Each call must return quietly with the port closed and client null.
            PortControl.PortSendTcp(";001R\r\n", true);
            SeriComPort.Com_SendStr(";001R\r\n", true, false);
            SeriComPort.Com_SendByte(new byte[] { 1, 2 }, 0, 2, true);
            Assert.False(SeriComPort.comport.IsOpen);
        }

        /// <summary>
        /// Answers as the device: commands end with "_?!&"; "f_openW  name" opens a file (replying
        /// "dosya_var" if it exists), each data chunk is answered "ok\n", "f_close" stores the
        /// file and answers "f_close ok"; "f_openR  name" sends an 18-byte head, the file and an
        /// 11-byte tail holding "f_close".
        /// </summary>
        class Peer
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; Port reads it back.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            TcpClient conn;
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public int Chunks;
            public string CloseReply = "f_close ok\r\n";
            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            public Peer()
            {
                listener.Start();
                // Background, so a peer still blocked in Accept or Read does not keep the test
                // process alive.
                new Thread(Run) { IsBackground = true }.Start();
            }

            public void Send(string s)
            {
                while (conn == null) Thread.Sleep(5);
                byte[] b = Encoding.ASCII.GetBytes(s);
                conn.GetStream().Write(b, 0, b.Length);
            }

            public void Stop()
            {
                listener.Stop();
                // Closing the connection makes Run's blocking Read throw. Run's catch ends it.
                conn?.Close();
            }

            void Run()
            {
                try
                {
                    conn = listener.AcceptTcpClient();
                    var ns = conn.GetStream();
                    var pending = new List<byte>();
                    var term = Encoding.ASCII.GetBytes(ZensaTo.SonChr);
                    string writing = null;
                    var data = new List<byte>();
                    var buf = new byte[4096];
                    int n;
                    while ((n = ns.Read(buf, 0, buf.Length)) > 0)
                    {
                        // Bytes are kept across reads because a command can span several of them.
                        pending.AddRange(buf.Take(n));
                        int at;
                        // One read can hold several commands; each is cut at the terminator, which
                        // is dropped too.
                        while ((at = IndexOf(pending, term)) >= 0)
                        {
                            byte[] seg = pending.Take(at).ToArray();
                            pending.RemoveRange(0, at + term.Length);
                            string cmd = Encoding.ASCII.GetString(seg);
                            string reply = null;
                            // Close is checked before the writing branch. Otherwise it would be
                            // stored as data.
                            if (cmd.StartsWith("f_close"))
                            {
                                // A close with no open file stores nothing but is still answered.
                                if (writing != null) Files[writing] = data.ToArray();
                                writing = null;
                                reply = CloseReply;
                            }
                            else if (writing != null) { data.AddRange(seg); Chunks++; reply = "ok\n"; }
                            else if (cmd.StartsWith("f_openW"))
                            {
                                // Skips the 7-character command and two more: "f_openW  L1.bin"
                                // gives "L1.bin" and "f_openWS Plu.txt" gives "Plu.txt".
                                string name = cmd.Substring(9);
                                // "dosya_var" only for "f_openW " with a name already stored;
                                // "f_openWS" always gets "ok".
                                reply = Files.ContainsKey(name) && cmd.StartsWith("f_openW ") ? "dosya_var\n" : "ok\n";
                                writing = name; data.Clear(); Chunks = 0;
                            }
                            else if (cmd.StartsWith("f_openR  "))
                            {
                                byte[] file = Files[cmd.Substring(9)];
                                // Head is "f_openR ok" padded to 16 plus "\r\n", which is 18
                                // bytes. Tail is "\r\n" + "f_close" + "\r\n", which is 11 bytes.
                                byte[] all = Encoding.ASCII.GetBytes("f_openR ok".PadRight(16) + "\r\n")
                                    .Concat(file).Concat(Encoding.ASCII.GetBytes("\r\nf_close\r\n")).ToArray();
                                ns.Write(all, 0, all.Length);
                            }
                            // f_openR writes its own answer and leaves reply null.
                            if (reply != null) { byte[] r = Encoding.ASCII.GetBytes(reply); ns.Write(r, 0, r.Length); }
                        }
                    }
                }
                catch (Exception) { }
            }

            static int IndexOf(List<byte> hay, byte[] needle)
            {
                // Returns where the first full match of needle starts, or -1.
                for (int i = 0; i + needle.Length <= hay.Count; i++)
                {
                    int j = 0;
                    while (j < needle.Length && hay[i + j] == needle[j]) j++;
                    if (j == needle.Length) return i;
                }
                return -1;
            }
        }
    }
}
