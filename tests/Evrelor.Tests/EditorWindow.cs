using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Evrelor.Blast;
using StandIn;

namespace Evrelor.Tests
{
    /// <summary>
    /// Form1 with the stand-in image loaded from a file in a folder of its own, reached through
    /// its private fields and handlers.
    /// </summary>
    sealed class EditorWindow : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "evrelor-" + Guid.NewGuid().ToString("N"));
        public readonly string FilePath;

        public EditorWindow()
        {
            Directory.CreateDirectory(Folder);
            FilePath = Path.Combine(Folder, "image.nes");
            File.WriteAllBytes(FilePath, StandInImage.Build(false));
            Program.MainForm = Form;
            Get<OpenFileDialog>("romOpener").FileName = FilePath;
            Call("LoadRom");
            Form.Show();
        }

        public BlastRom Rom { get { return Get<BlastRom>("rom"); } }
        public LevelView LevelView { get { return Get<LevelView>("levelEditor"); } }
        public BlastActionQueue Actions { get { return Form.Actions; } }

        public T Get<T>(string field)
        {
            return Reflect.Get<T>(Form, field);
        }

        public object Call(string method, params object[] args)
        {
            return Reflect.Call(Form, method, args);
        }

        /// <summary>
        /// Runs an event handler as its control would, with the named field as sender.
        /// </summary>
        public void Click(string handler, string senderField = null)
        {
            Call(handler, senderField == null ? null : Get<object>(senderField), EventArgs.Empty);
        }

        public void Dispose()
        {
            if (Program.ComboFormLoaded)
            {
                Program.ComboForm.Close();
                Program.ComboForm.Dispose();
            }
            Form.Dispose();
            Program.MainForm = null;
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Reaches the private fields and methods a test drives, declared on the object's own type.
    /// </summary>
    static class Reflect
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
