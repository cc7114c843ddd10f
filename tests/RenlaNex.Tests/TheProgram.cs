using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RenlaNex.Class;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The running program that every test class shares, one test after another: started once as
    /// Program.Main starts it, on a UI thread of its own, in the test output folder (dlls/, Label/).
    /// A database is made first as DB Oluştur makes it and named in the settings file, so the start
    /// shows no message; the settings file is given back at the end. The tab classes keep their
    /// controls in static fields, so tests use these and give back what another test relies on.
    /// </summary>
    [CollectionDefinition("Program")]
    public class TheProgram : IDisposable, ICollectionFixture<TheProgram>
    {
        public static ZensaTo Form;
        readonly string ini = File.ReadAllText("dlls/LoginSetting.ini");

        public TheProgram()
        {
            var shown = new ManualResetEvent(false);
            // As Program.Main does, before the program's classes measure any text.
            Picture.GetCustomFont(Properties.Resources._7segment, 1, System.Drawing.FontStyle.Regular).Dispose();
            // All of the program runs on this thread, its static controls too.
            var main = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                File.Delete("dlls/Test.mdb");
                ZensaTo.tbl_Plu_sql = Fonksiyon.IniRead.IniOku("Operator", "TableName");
                dbApplication.dbCreat(ZensaTo.Dll_Klasor + "Test.mdb");
                Fonksiyon.IniRead.IniYaz("Database", "Db_Name", "Test.mdb");
                dbApplication.TableCreate("ilk", "Test.mdb");
                Form = new ZensaTo();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            main.SetApartmentState(ApartmentState.STA);
            // A program stuck in a dialog does not keep the test run alive.
            main.IsBackground = true;
            main.Start();
            Assert.True(shown.WaitOne(60000), "the program did not start");
        }

        /// <summary>Selects a tab as a click on its header does.</summary>
        public static void Tab(int index) { Form.tabControl1.SelectedIndex = index; }

        /// <summary>Lets the program handle its messages until done, 20 seconds at most.</summary>
        public static void Pump(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
        }

        /// <summary>
        /// Runs act and counts the program's message boxes it opens (titled MesajBaslik, or title),
        /// closing each from its own modal loop.
        /// </summary>
        public static int MessageBoxes(Action act, string title = null)
        {
            int shown = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                    if (f.Text == (title ?? ZensaTo.MesajBaslik)) { shown++; f.Close(); break; }
            };
            timer.Start();
            try { act(); } finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>
        /// Runs act and answers each dialog it opens with the dialog's accept button, as Enter does:
        /// Yes to a question, OK to a message; fill first fills a dialog in (a file dialog's name).
        /// </summary>
        public static void Accept(Action act, Action<System.Windows.Forms.Form> fill = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => !(f is ZensaTo) && !f.InvokeRequired).ToList())
                {
                    fill?.Invoke(f);
                    f.AcceptButton?.PerformClick();
                }
            };
            timer.Start();
            try { act(); } finally { timer.Dispose(); }
        }

        public void Dispose()
        {
            Form.Invoke((Action)Form.Close);
            File.WriteAllText("dlls/LoginSetting.ini", ini);
            File.Delete("dlls/Test.mdb");
        }
    }

    /// <summary>A test that runs on the program's UI thread, as the user's clicks do.</summary>
    [XunitTestCaseDiscoverer("RenlaNex.Tests.ProgramFactDiscoverer", "RenlaNex.Tests")]
    public class ProgramFactAttribute : FactAttribute { }

    public class ProgramFactDiscoverer : FactDiscoverer
    {
        public ProgramFactDiscoverer(IMessageSink sink) : base(sink) { }

        protected override IXunitTestCase CreateTestCase(ITestFrameworkDiscoveryOptions options, ITestMethod method, IAttributeInfo fact)
        { return new ProgramTestCase(DiagnosticMessageSink, options.MethodDisplayOrDefault(), options.MethodDisplayOptionsOrDefault(), method); }
    }

    public class ProgramTestCase : XunitTestCase
    {
        [Obsolete("for deserialization")]
        public ProgramTestCase() { }

        public ProgramTestCase(IMessageSink sink, TestMethodDisplay display, TestMethodDisplayOptions options, ITestMethod method)
            : base(sink, display, options, method) { }

        public override Task<RunSummary> RunAsync(IMessageSink sink, IMessageBus bus, object[] args, ExceptionAggregator aggregator, CancellationTokenSource cancel)
        {
            var done = new TaskCompletionSource<RunSummary>();
            TheProgram.Form.BeginInvoke((Action)(async () =>
            {
                try { done.SetResult(await base.RunAsync(sink, bus, args, aggregator, cancel)); }
                catch (Exception e) { done.SetException(e); }
            }));
            return done.Task;
        }
    }
}
