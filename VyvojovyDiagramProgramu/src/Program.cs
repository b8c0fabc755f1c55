using System;
using System.Threading;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;

namespace VyvojovyDiagramProgramu
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace; STAThread je nutný kvůli tažení z palety (DoDragDrop).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => ZpracujChybu(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => ZpracujChybu(e.ExceptionObject as Exception);
            Application.Run(new FormHlavni());
        }

        /// <summary>
        /// Zapíše neošetřenou výjimku do logu a oznámí ji uživateli.
        /// </summary>
        internal static void ZpracujChybu(Exception chyba)
        {
            ApplicationScope.GetInstance().Log(DateTime.Now + " " + chyba);
            Hlaseni.Chyba(chyba.Message);
        }
    }
}
