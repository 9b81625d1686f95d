using System;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// The login window is the main form; closing it ends the program.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        Application.Run(new ConnectionFactory());
    }
}
