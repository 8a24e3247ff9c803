/*
 * Starts the Windows Forms app: it builds the action form, passes it to a new control form and
 * runs the message loop until the action form closes.
 */
using System;
using System.Windows.Forms;

namespace HMI_Player
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ActionForm actForm = new ActionForm();
            new ControlForm(actForm);

            Application.Run(actForm);
        }
    }
}
