extern alias standin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VallaRex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VallaRex.Tests
{
    /// <summary>
    /// The program as a user starts it (its Main, on an STA thread), with the module stand-in in the
    /// same process. Each message box the program shows is recorded and closed, as a user would.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public readonly subFromMa Form;

        /// <summary>What the program said while it started.</summary>
        public readonly string[] StartMessages;

        private readonly List<string> messages = new List<string>();

        private readonly StringWriter console = new StringWriter();

        private volatile bool running = true;

        public AppFixture()
        {
            // Mono keeps the user's settings under XDG_DATA_HOME: each run starts as a new user.
            string home = Path.Combine(Path.GetTempPath(), "vallarex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Console.SetOut(TextWriter.Synchronized(console));
            new Thread(() => standin::ModuleStandIn.Program.Main(new string[0])) { IsBackground = true }.Start();
            Thread.Sleep(500);
            new Thread(CloseMessageBoxes) { IsBackground = true }.Start();
            // Run as the program's own exe, so that it reads its own configuration.
            Thread ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(subFromMa).Assembly.Location)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(WaitFor(() => Application.OpenForms.OfType<subFromMa>().Any(f => f.Visible), 30000), "the window opens");
            Form = Application.OpenForms.OfType<subFromMa>().First();
            Assert.True(WaitFor(() => Get<bool>("gAutoPingThreadOn"), 30000), "the window has loaded");
            // In AP mode the window connects to the module by itself: the tests begin once it has.
            Assert.True(WaitFor(() => Get<bool>("socketMaBConnected"), 30000), "the window connects to the module by itself");
            StartMessages = TakeMessages();
        }

        public string ConsoleText
        {
            get { return console.ToString(); }
        }

        /// <summary>The message boxes shown since the last call.</summary>
        public string[] TakeMessages()
        {
            lock (messages)
            {
                string[] now = messages.ToArray();
                messages.Clear();
                return now;
            }
        }

        public bool WaitForMessage(string text, int ms = 10000)
        {
            List<string> seen = new List<string>();
            bool found = WaitFor(() =>
            {
                seen.AddRange(TakeMessages());
                return seen.Any(m => m.Contains(text));
            }, ms);
            return found;
        }

        private void CloseMessageBoxes()
        {
            HashSet<Form> handled = new HashSet<Form>();
            while (running)
            {
                Thread.Sleep(50);
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (box.GetType().Name == "MessageBoxForm" && box.IsHandleCreated)
                        {
                            if (handled.Add(box))
                            {
                                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                                lock (messages)
                                {
                                    messages.Add((string)text.GetValue(box));
                                }
                            }
                            // Again each time it is still open: a box shown over another may miss the first.
                            box.BeginInvoke(new MethodInvoker(box.Close));
                        }
                    }
                }
                catch (Exception)
                {
                    // The list changed while it was read, or a box closed by itself: look again.
                }
            }
        }

        public static bool WaitFor(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>Runs on the window's thread, as the user's click would.</summary>
        public T Ui<T>(Func<T> action)
        {
            return (T)Form.Invoke(action);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>Starts a handler of the window without waiting for the message boxes it shows.</summary>
        public void Click(string handler)
        {
            Form.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    Call(handler, null, EventArgs.Empty);
                }
                catch (TargetInvocationException e)
                {
                    // What the message loop does with an exception of a real click.
                    Application.OnThreadException(e.InnerException);
                }
            }));
        }

        public object Call(string method, params object[] args)
        {
            return typeof(subFromMa).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(subFromMa).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(Form);
        }

        public string Text(string control)
        {
            return Ui(() => Get<Control>(control).Text);
        }

        public void SetText(string control, string text)
        {
            Ui(() => Get<Control>(control).Text = text);
        }

        public void Dispose()
        {
            Form.BeginInvoke(new MethodInvoker(Form.Close));
            WaitFor(() => Form.IsDisposed, 10000);
            running = false;
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
