/*
 * Tests a plugin that reads comma-separated records, each ended by '#', from a TCP peer and turns
 * them into strategy instances; it also tests two of the plugin's toolbar actions. MiteMexPlugin
 * is a class fixture, so every test in MiteMexTests shares one loaded plugin and sees instances
 * made by earlier tests. Each test therefore uses its own client codes in the records. Private
 * fields of the provider are read through Get and written through Set by reflection. Send plays
 * the peer: it empties the positions file, writes the records to port 18736 and waits until the
 * plugin writes the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CYTEVIO.Blitz.Core;
using HostStandIn;
using MiteMex;
using QX.Common.Lib;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// Loads MiteMex once for its tests: its listener binds one port from properties.txt, so a second plugin
    /// could not listen beside it. Between 09:15 and 23:30 Initialize starts the listener itself; at other
    /// hours it is started as the plugin's start-time callback starts it. Dispose runs the end-time callback.
    /// </summary>
    public class MiteMexPlugin : IDisposable
    {
        /// <summary>
        /// The loaded plugin; Get and Set reach into the private fields of its Provider.
        /// </summary>
        public LoadedPlugin Plugin { get; }

        public MiteMexPlugin()
        {
            // The plugin reads properties.txt from the current folder with a backslash path (MONO_IOMAP=all).
            if (!File.Exists(Directory.GetCurrentDirectory() + "\\properties.txt"))
                throw new InvalidOperationException("properties.txt is not found in the current folder; run with MONO_IOMAP=all");
            Plugin = PluginLoader.Load("9AA55CF6");
            // The half-second pause comes before _socketReadingThread is checked, so a thread the
            // plugin started while loading can be seen.
            Thread.Sleep(500);
            // With no reading thread, the fixture starts the listener itself. Disposing _cTimer
            // stops its scheduled callbacks during the tests, _marketOpen is set, and then
            // strartSocket runs.
            if (Get<Thread>("_socketReadingThread") == null)
            {
                Get<System.Threading.Timer>("_cTimer").Dispose();
                Set("_marketOpen", true);
                // strartSocket runs on its own thread so the constructor can go on and wait for
                // the bind. The thread is stored in _socketReadingThread, where the plugin would
                // keep its own.
                var reader = new Thread(() => Ui.Call(Plugin.Provider, "strartSocket"));
                Set("_socketReadingThread", reader);
                reader.Start();
            }
            // The fixture fails unless the listener socket is bound within the Ui.WaitFor limit.
            Assert.True(Ui.WaitFor(() => Get<TcpListener>("_listener")?.Server.IsBound == true));
            Thread.Sleep(200);
        }

        /// <summary>
        /// Reads a private instance field of the provider through Ui.Field; the tests also use it,
        /// for example to read _positionFile.
        /// </summary>
        public T Get<T>(string field) => Ui.Field<T>(Plugin.Provider, field);

        /// <summary>
        /// Writes a non-public instance field by reflection. If the name is misspelt, GetField
        /// returns null and the SetValue call throws NullReferenceException.
        /// </summary>
        private void Set(string field, object value) =>
            Plugin.Provider.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Plugin.Provider, value);

        public void Dispose()
        {
            // The end-time handling runs first. Then the timer, the listener and any accepted
            // client are closed; _client is null if no peer ever connected.
            Ui.Call(Plugin.Provider, "callBackHandler", "EndTime");
            Get<System.Threading.Timer>("_cTimer").Dispose();
            Get<TcpListener>("_listener").Stop();
            Get<Socket>("_client")?.Close();
        }
    }

    /// <summary>
    /// All facts share one fixture, so each one finds its instances by an instance name no other
    /// test uses.
    /// </summary>
    public class MiteMexTests : IClassFixture<MiteMexPlugin>
    {
        private readonly MiteMexPlugin _fixture;
        private LoadedPlugin Plugin => _fixture.Plugin;

        public MiteMexTests(MiteMexPlugin fixture) { _fixture = fixture; }

        /// <summary>
        /// Returns null when no instance has the name. Names are the client code, an underscore and
        /// the security id, as in CLT1_35010.
        /// </summary>
        private StrategyInstanceInfo Instance(string name) => Plugin.Store.GetStrategyInstances().FirstOrDefault(i => i.InstanceName == name);

        private static object Param(StrategyInstanceInfo info, string name) => info.StrategyParameters.First(p => p.Name == name).Value;

        /// <summary>
        /// True once the host reports the instance in Live mode.
        /// </summary>
        private bool Started(StrategyInstanceInfo info) => Plugin.Store.GetStrategyInstanceRuntimePropertyInfo(info.StrategyInstanceID).StrategyMode == StrategyMode.Live;

        /// <summary>Sends records to the plugin's listener as its peer does, and waits for the positions file it writes.</summary>
        private string[] Send(string records)
        {
            string positions = _fixture.Get<string>("_positionFile");
            // Emptying the file first lets the wait below tell a fresh write from content an
            // earlier test left behind.
            File.WriteAllText(positions, "");
            using (var peer = new TcpClient("127.0.0.1", 18736))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(records);
                peer.GetStream().Write(bytes, 0, bytes.Length);
                // The connection stays open until the plugin has written something to the
                // positions file.
                Assert.True(Ui.WaitFor(() => Ui.ReadShared(positions).Length > 0));
            }
            // RemoveEmptyEntries drops the empty entry after the last newline, so each element is
            // one instance's line.
            return Ui.ReadShared(positions).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void Listener_CreatesStartsAndSizesInstances_RefusesAnUnknownSecurityId_AndWritesPositions()
        {
            // The check confirms the peer address in properties.txt is loopback, the address Send
            // connects to; Substring(9) skips "Serverip=".
            Assert.Equal("127.0.0.1", File.ReadAllLines("properties.txt").First(l => l.StartsWith("Serverip=")).Substring(9));
            // Each record holds a client id, security id, quantity, client code and side (B or S).
            // The test expects the plugin to refuse the security id 99999.
            Send("u1,35010,50,CLT1,B#u1,1003,20,CLT2,S#u1,99999,5,CLT3,B#");
            Assert.Null(Instance("CLT3_99999"));
            StrategyInstanceInfo future = Instance("CLT1_35010"), equity = Instance("CLT2_1003");
            Assert.Equal(35010, future.IVObjectToInstrumentIDMap[0].Value);
            Assert.Equal("u1", future.ClientID);
            Assert.Equal(50, Param(future, "qty"));
            Assert.Equal(50, Param(future, "slice_Qty"));
            Assert.True(Started(future));
            // A sell record stores qty as negative (-20), while slice_Qty keeps the positive
            // quantity.
            Assert.Equal(-20, Param(equity, "qty"));
            Assert.Equal(20, Param(equity, "slice_Qty"));
            Assert.Equal(1003, equity.IVObjectToInstrumentIDMap[0].Value);

            // Books a buy of 50 at 24000 so the future's position line has values; 50 x 24000 =
            // 1200000.
            Plugin.Provider.OrderBookProvider.StatisticsContainer.AddTrade(future.StrategyInstanceID, future.IVObjectToInstrumentIDMap[0].Key, OrderSide.BUY, 50, 24000);
            string[] positions = Send("u1,35010,30,CLT1,S#");
            // A second record for the same instance sets qty from the new sell of 30, but
            // slice_Qty keeps the first quantity, 50.
            Assert.Equal(-30, Param(Instance("CLT1_35010"), "qty"));
            Assert.Equal(50, Param(Instance("CLT1_35010"), "slice_Qty"));
            // The expected line holds the name, security id, the two 50s from the booked buy,
            // 1200000, then zeros. The equity has no trades, so its line has all zeros.
            Assert.Contains("CLT1,35010,50,50,1200000,0,0", positions);
            Assert.Contains("CLT2,1003,0,0,0,0,0", positions);
        }

        [Fact]
        public void PositionsFile_KeepsTheLineOfAnInstanceWhoseNameHoldsAnothersName()
        {
            // XC8 contains the name C8, and both instances must keep their own line.
            string[] positions = Send("u1,1004,5,XC8,B#u1,1004,5,C8,B#");
            Assert.Contains("XC8,1004,0,0,0,0,0", positions);
            Assert.Contains("C8,1004,0,0,0,0,0", positions);
        }

        [Fact]
        public void MalformedRecord_IsSkipped_AndAnOptionIsFoundAfterTheFutures()
        {
            // "ten" is not a number and "ab" has too few fields, so both are skipped. The third
            // record in the same send is still handled.
            Send("u1,35014,ten,CLT6,B#ab#u1,35030,10,CLT6,B#");
            Assert.Null(Instance("CLT6_35014"));
            StrategyInstanceInfo option = Instance("CLT6_35030");
            Assert.Equal(35030, option.IVObjectToInstrumentIDMap[0].Value);
            Assert.True(Started(option));
        }

        [Fact]
        public void ChangePerameter_SetsTheValuesOnEveryInstance_AndRefusesNonIntegers()
        {
            Send("u1,35011,10,CLT4,B#");
            var messages = new List<string>();
            // Ui.Run clicks the toolbar item, collects the messages shown into the list, and
            // drives ChangePeraView when it opens. The first submit with "x" is refused and leaves
            // the form open for the second submit.
            Ui.Run(() => Ui.ToolbarItem(Plugin, "ChangePerameter").PerformClick(), messages, null, Ui.On<ChangePeraView>(form =>
            {
                Ui.Field<TextBox>(form, "textBiddingTick").Text = "x";
                Ui.Field<Button>(form, "buttonSubmit").PerformClick();
                Ui.Field<TextBox>(form, "textBiddingTick").Text = "2";
                Ui.Field<TextBox>(form, "textTimeOut").Text = "30";
                Ui.Field<TextBox>(form, "textAttempt").Text = "7";
                Ui.Field<Button>(form, "buttonSubmit").PerformClick();
            }));
            Assert.Equal(new[] { "Please Provide Parameter Values in Integar only " }, messages);
            StrategyInstanceInfo info = Instance("CLT4_35011");
            // qty stays 10 from the record; the dialog sets only biddingTick, timeout and attempt.
            Assert.Equal(new object[] { 2, 30, 7, 10 }, new[] { "biddingTick", "timeout", "attempt", "qty" }.Select(n => Param(info, n)));
        }

        [Fact]
        public void SquareOff_SetsQtyToZeroOnEveryInstanceAfterYes()
        {
            Send("u1,35012,10,CLT5,B#u1,35013,4,CLT5,S#");
            // Answering No leaves the quantities as they are. Yes sets qty to zero on both
            // instances, the sell one included.
            Ui.Run(() => Ui.ToolbarItem(Plugin, "SquareOff").PerformClick(), null, new[] { "No" });
            Assert.Equal(10, Param(Instance("CLT5_35012"), "qty"));
            Ui.Run(() => Ui.ToolbarItem(Plugin, "SquareOff").PerformClick(), null, new[] { "Yes" });
            Assert.Equal(0, Param(Instance("CLT5_35012"), "qty"));
            Assert.Equal(0, Param(Instance("CLT5_35013"), "qty"));
        }
    }
}
