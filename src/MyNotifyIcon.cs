/*
 * Acts as the application context that owns Form1 and a tray icon with a show/hide, preferences
 * and exit menu. The form only hides on a user close, so the app ends only through
 * Application.Exit. ApplicationExit then hides the icon and saves the file list and settings
 * through Form1.save. The show item's label is refreshed each time the menu opens, to match the
 * form's current visibility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RevisionBackup
{
  public class MyNotifyIcon : ApplicationContext
  {
    private NotifyIcon notifyIcon1;
    private ContextMenuStrip contextMenuNotifyIcon;
    private Form1 form1;
    private ToolStripMenuItem ExitMenuItem;
    private ToolStripMenuItem ShowMenuItem;
    private ToolStripMenuItem PreferencesMenuItem;
    public MyNotifyIcon()
    {
      // Form1 is built first, which loads settings, may start monitoring, and shows or hides
      // itself.
      form1 = new Form1();
      Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

      // trick
      IntPtr h = form1.Handle; // force handle, so handle soul exists

      // Create Notify Icon
      notifyIcon1 = new NotifyIcon();
      notifyIcon1.Text = Application.ProductName;

      // Create Notify Menu
      contextMenuNotifyIcon = new ContextMenuStrip();

      // Set Icon
      Assembly asm = Assembly.GetExecutingAssembly();
      System.Drawing.Icon ico = new System.Drawing.Icon(asm.GetManifestResourceStream("RevisionBackup.16x16.ico"));
      notifyIcon1.Icon = ico;
      // The icon is made visible only after it has an image.
      notifyIcon1.Visible = true;
      // Create Menu Items
      ShowMenuItem = new ToolStripMenuItem();
      ShowMenuItem.Text = "表示";
      ShowMenuItem.Click += new EventHandler(ShowMenuItem_Click);

      PreferencesMenuItem = new ToolStripMenuItem();
      PreferencesMenuItem.Text = "環境設定";
      PreferencesMenuItem.Click += new EventHandler(PreferencesMenuItem_Click);

      ExitMenuItem = new ToolStripMenuItem();
      ExitMenuItem.Text = "終了";
      ExitMenuItem.Click += new EventHandler(ExitMenuItem_Click);



      // 表示するメニューを追加します
      contextMenuNotifyIcon.Items.Add(ShowMenuItem);
      contextMenuNotifyIcon.Items.Add(PreferencesMenuItem);
      contextMenuNotifyIcon.Items.Add(new ToolStripSeparator());
      contextMenuNotifyIcon.Items.Add(ExitMenuItem);


      // アイコンに表示するメニューを関連付けます
      notifyIcon1.DoubleClick += new EventHandler(notifyIcon1_DoubleClick);
      notifyIcon1.ContextMenuStrip = contextMenuNotifyIcon;
      // Relabels the show item just before the menu appears, so its text matches the form's
      // current state.
      contextMenuNotifyIcon.Opening += new CancelEventHandler(contextMenuNotifyIcon_Opening);
    }


    void Application_ApplicationExit(object sender, EventArgs e)
    {
      // アプリの終了時に通知領域からアイコンを消す
      notifyIcon1.Visible = false;
      // Runs on every exit path that calls Application.Exit, including those started from Form1.
      form1.save();
    }

    void PreferencesMenuItem_Click(object sender, EventArgs e)
    {
      form1.showPreferencesDialog();
    }

    void notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      toggleVisible();
    }


    void contextMenuNotifyIcon_Opening(object sender, CancelEventArgs e)
    {
      if( form1.Visible )
      {
        ShowMenuItem.Text = "非表示";
      }
      else
      {
        ShowMenuItem.Text = "表示";
      }
    }

    void ShowMenuItem_Click(object sender, EventArgs e)
    {
      toggleVisible();
    }

    void ExitMenuItem_Click(object sender, EventArgs e)
    {
      // Hides the icon before exiting so it does not linger in the tray.
      notifyIcon1.Visible = false;
      Application.Exit();

    }

    /// <summary>
    /// Unlike Form1.setVisible, this shows the form without activating it.
    /// </summary>
    public void toggleVisible()
    {
      if( form1.Visible )
      {
        form1.Hide();
      }
      else
      {
        form1.Show();
      }
    }
  }
}
