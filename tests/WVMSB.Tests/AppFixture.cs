using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WVMSCommon;
using Xunit;

namespace WVMSB.Tests
{
    /// <summary>
    /// Starts the program as its start command does (its Main, in this process, on a UI thread)
    /// with two stand-in cameras, and gives the tests its main window. Message boxes are answered
    /// No/OK and kept in Messages.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public static readonly string DataDir = "/usr/share/ZENTETRO/WVMSB/1.0";
        public readonly List<string> Messages = new List<string>();
        public MainForm Form;
        readonly Thread _thread;

        public AppFixture()
        {
            Environment.SetEnvironmentVariable("WVMSB_STUB_CAMERAS", "Camera A;Camera B");
            Environment.SetEnvironmentVariable("WVMSB_STUB_WIFI", "EVRETIA400_CAM;Office");
            Directory.CreateDirectory(DataDir);
            File.Delete(Path.Combine(DataDir, "resource2.json"));
            // Saved settings that ask for the one-time resource dump.
            var set = new WVMSBSetting { SaveResource = true, CameraWidth = 640, CameraHeight = 480, Videos = new[] { new WVMSBSetting_Video(), new WVMSBSetting_Video() } };
            TUtil<WVMSBSetting>.Save(true, Path.Combine(DataDir, "WVMSBSetting.json"), set, true);

            XtraMessageBox.ShowHandler = (text, caption, buttons) =>
            {
                // Locked because boxes are raised on the program's UI thread while HasMessage
                // reads the list from the test thread.
                lock (Messages) Messages.Add(text);
                return buttons == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.OK;
            };

            // ExecuteAssembly blocks until Main returns, so this thread lives exactly as long as
            // the program's message loop, which Dispose joins on.
            _thread = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainInstance).Assembly.Location)) { IsBackground = true };
            // Must come before Start, since the apartment state of a running thread cannot be
            // changed, and Windows Forms needs STA.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();

            // Form is assigned inside the condition, so it is only non-null once the window
            // exists; the other checks wait for a handle before Invoke can be used.
            Assert.True(WaitFor(() => (Form = MainInstance.I.MainForm) != null && Form.IsHandleCreated && Form.Visible, 30000));
            Assert.True(WaitFor(() => HasMessage("license"), 10000));
            Assert.True(WaitFor(() => Ui(() => Field<Control>("tableLayoutPanel_Video").Enabled), 10000));
        }

        public bool HasMessage(string part)
        {
            lock (Messages) return Messages.Exists(m => m.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Polls every 50 ms until the deadline and then checks once more, so a condition that
        /// turns true just at the deadline still passes; the default 5000 ms gives about 100 polls.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            for (var end = DateTime.Now.AddMilliseconds(timeoutMs); DateTime.Now < end; Thread.Sleep(50))
            {
                if (condition()) return true;
            }
            return condition();
        }

        public void Ui(Action action) { Form.Invoke(action); }

        public T Ui<T>(Func<T> func) { return (T)Form.Invoke(func); }

        /// <summary>
        /// Calls a method of the main window (its handlers are private) on the UI thread.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            return Ui(() => Invoke(Form, method, args));
        }

        /// <summary>
        /// Unwraps TargetInvocationException so a test sees the called method's own exception type;
        /// a name that matches no method gives a null MethodInfo and so a NullReferenceException.
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public T Field<T>(string name) { return Field<T>(Form, name); }

        /// <summary>
        /// Public or non-public instance fields are found; the value is cast to T, so a wrong T
        /// throws InvalidCastException.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        public void Dispose()
        {
            // Closing the main window ends its message loop, letting Main return; the join then
            // waits at most 10 s.
            Ui(() => Form.Close());
            _thread.Join(10000);
        }
    }

    /// <summary>
    /// Test classes marked with Collection("App") share one AppFixture, created before the first of
    /// them and disposed after the last.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
