using System;
using System.Windows.Forms;
using Evrelor.Blast;

namespace Evrelor
{
    static class Program
    {
        static ComboEditForm comboForm;

        /// <summary>
        /// The editor window; its queue is the one every edit goes through.
        /// </summary>
        internal static Form1 MainForm { get; set; }

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // "--tester FILE" shows the screen control test for that image instead of the editor.
            if (args.Length == 2 && args[0] == "--tester")
            {
                Application.Run(new Nes.Tester.ScreenTesterForm(new BlastRom(args[1])));
                return;
            }

            MainForm = new Form1();
            Application.Run(MainForm);
        }

        public static BlastActionQueue Actions
        {
            get { return MainForm.Actions; }
        }

        public static bool ComboFormLoaded
        {
            get { return comboForm != null && !comboForm.IsDisposed; }
        }

        /// <summary>
        /// The combo editor, made anew when none is open.
        /// </summary>
        public static ComboEditForm ComboForm
        {
            get
            {
                if (!ComboFormLoaded)
                    comboForm = new ComboEditForm();
                return comboForm;
            }
        }

        public static void ShowAbout()
        {
            MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, "About " + Application.ProductName);
        }
    }
}
