/*
 * Runs the message loop on a new MyNotifyIcon until the app exits.
 */
using System;
using System.Windows.Forms;

namespace RevisionBackup
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.Run(new MyNotifyIcon());
    }
  }
}
