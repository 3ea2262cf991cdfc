/*
 * Starts the Windows Forms app in the saved DefaultLanguage setting, or in the operating system's
 * culture when that setting is empty, and applies it to resources and the main thread before the
 * main form opens.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace tools
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string resourceLanguage = tools.Properties.Settings.Default.DefaultLanguage;
            Console.WriteLine("Set Language:" + resourceLanguage);
            Console.WriteLine("OS Language:" + System.Globalization.CultureInfo.CurrentCulture.Name);
            // A null or empty setting falls back to the OS culture name, such as "fr-FR".
            if (string.IsNullOrEmpty(resourceLanguage))
            {
                resourceLanguage = System.Globalization.CultureInfo.CurrentCulture.Name;
            }
            Console.WriteLine("CurrentLanguage:" + resourceLanguage);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // These run before Form1 is built, so its resource strings load in the chosen
            // language.
            tools.Properties.Resources.Culture = new CultureInfo(resourceLanguage);
            // CreateSpecificCulture maps a neutral name such as "de" to a specific culture such as
            // de-DE for formatting.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(resourceLanguage);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(resourceLanguage);

            Application.Run(new Form1());
        }
    }
}
