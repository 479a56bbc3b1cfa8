using System.Diagnostics;
using System.Reflection;
using System.Threading;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MViewWin.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with its own message loop, answers the modal dialogs the
    /// program opens, and reaches frmMain's private members.
    /// </summary>
    static class Ui
    {
        const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static Control s_ctl;
        static Exception s_err;

        public static void Run(Action act)
        {
            if (s_ctl == null)
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    // An exception in a timer or event handler fails the running test
                    Application.ThreadException += (s, e) => s_err = e.Exception;
                    s_ctl = new Control();
                    s_ctl.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
            }
            Exception err = null;
            s_err = null;
            s_ctl.Invoke(new Action(() => { try { act(); } catch (Exception e) { err = e; } }));
            err = err ?? s_err;
            if (err != null)
                throw new Exception("UI thread: " + err.Message, err);
        }

        /// <summary>
        /// Acts on the next visible dialog of type T, once the program shows it.
        /// </summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (frm == null) return;
                timer.Stop();
                timer.Dispose();
                act(frm);
            };
            timer.Start();
        }

        public static void Click(Form frm, string strButton)
        {
            Get<Button>(frm, strButton).PerformClick();
        }

        public static bool Wait(Func<bool> cond, int nSeconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond() && sw.Elapsed.TotalSeconds < nSeconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return cond();
        }

        /// <summary>
        /// The program's main window started as a user starts it: "Continue Trial", then the start
        /// dialog closed, leaving the empty project.
        /// </summary>
        public static frmMain StartMain()
        {
            frmMain frm = new frmMain();
            Answer<frmTrial>(f => Click(f, "btnContinue"));
            Answer<frmStart>(f => f.Close());
            frm.Show();
            Wait(() => Application.OpenForms.OfType<frmStart>().Count() == 0 && Application.OpenForms.OfType<frmTrial>().Count() == 0, 10);
            return frm;
        }

        /// <summary>
        /// Closes the main window without the save question; the tiles' timers stop first, as
        /// they do when the program ends.
        /// </summary>
        public static void Close(frmMain frm)
        {
            foreach (CComp comp in Get<FlowLayoutPanel>(frm, "pMain").Controls)
                Get<System.Windows.Forms.Timer>(comp, "m_timer").Stop();
            Set(Get<CProject>(frm, "m_Project"), "bDirty", false);
            frm.Close();
            frm.Dispose();
        }

        public static T Get<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, ALL).GetValue(obj);
        }

        public static void Set(object obj, string strName, object val)
        {
            obj.GetType().GetField(strName, ALL).SetValue(obj, val);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            MethodInfo mi = obj.GetType().GetMethods(ALL).First(m => m.Name == strName && m.GetParameters().Length == args.Length);
            try
            {
                return mi.Invoke(obj, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static string TempDir()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "mvw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        /// <summary>
        /// A short clip with picture and sound from ffmpeg's test sources.
        /// </summary>
        public static string Clip(string strDir, string strName, int nSeconds)
        {
            string strFile = Path.Combine(strDir, strName);
            Process p = Process.Start(new ProcessStartInfo("ffmpeg", string.Format("-v error -y -f lavfi -i testsrc=s=320x180:r=25:d={0} -f lavfi -i sine=d={0} -c:v libx264 -pix_fmt yuv420p -c:a aac -shortest \"{1}\"", nSeconds, strFile)) { UseShellExecute = false });
            p.WaitForExit();
            return strFile;
        }
    }
}
