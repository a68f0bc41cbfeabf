using System;
using System.Windows.Forms;

namespace MonitorCNG
{
    public static class Program
    {
        /// <summary>
        /// Abre a janela do monitor, que recebe as requisições de assinatura.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Monitor());
        }
    }
}
