using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using RevisionBackup;

[assembly: Apartment(ApartmentState.STA)]

/// <summary>
/// Points the app-data folder ($XDG_CONFIG_HOME under Mono) at a temporary folder for the run.
/// </summary>
[SetUpFixture]
public class AppDataFolder
{
  public static string root;

  [OneTimeSetUp]
  public void create()
  {
    root = Path.Combine(Path.GetTempPath(), "revisionbackup-tests-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(root);
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
  }

  [OneTimeTearDown]
  public void delete()
  {
    Directory.Delete(root, true);
  }
}

/// <summary>
/// Each test starts from fresh settings: a new ConfigManager, no settings.xml, and empty target
/// and backup folders.
/// </summary>
public abstract class AppTest
{
  protected ConfigManager config;
  protected string target;
  protected string backup;
  protected string settingsFile;

  [SetUp]
  public void freshSettings()
  {
    newConfig();
    settingsFile = Path.Combine(ConfigManager.UserAppDataPath, "settings.xml");
    File.Delete(settingsFile);
    string work = Path.Combine(AppDataFolder.root, TestContext.CurrentContext.Test.Name);
    target = Path.Combine(work, "target");
    backup = Path.Combine(work, "backup");
    Directory.CreateDirectory(target);
    Directory.CreateDirectory(backup);
  }

  /// <summary>Replaces the shared ConfigManager with one that holds only the defaults.</summary>
  protected void newConfig()
  {
    typeof(ConfigManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new ConfigManager());
    config = ConfigManager.getInstance();
  }

  /// <summary>Records a finished backup of target\original, and writes the list as the timer does.</summary>
  protected void recordBackup(string original, string name)
  {
    File.WriteAllText(Path.Combine(config.backupPath, name), name);
    FileDetail detail = new FileDetail();
    detail.orgFilepath = Path.Combine(target, original);
    detail.filename = name;
    detail.createdDateTime = DateTime.Now;
    detail.setStatus("complete");
    config.detailList.Add(detail);
    config.saveBackup();
  }

  [TearDown]
  public void closeForms()
  {
    foreach( Form form in Application.OpenForms.Cast<Form>().ToList() )
    {
      if( form is Form1 )
      {
        ((Form1)form).stopWatching();
      }
      form.Dispose();
    }
  }

  /// <summary>Runs the message loop until the condition holds, for at most 20 seconds.</summary>
  protected static void pumpUntil(Func<bool> condition)
  {
    DateTime end = DateTime.Now.AddSeconds(20);
    while( !condition() )
    {
      Assert.That(DateTime.Now, Is.LessThan(end), "timed out");
      Application.DoEvents();
      Thread.Sleep(50);
    }
  }

  protected static void pumpFor(int milliseconds)
  {
    DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
    pumpUntil(() => DateTime.Now > end);
  }

  /// <summary>Acts on the first open form that matches, once it is shown (a modal dialog too).</summary>
  protected static void whenShown(Func<Form, bool> match, Action<Form> act)
  {
    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    timer.Interval = 100;
    timer.Tick += delegate
    {
      Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
      if( form != null )
      {
        timer.Dispose();
        act(form);
      }
    };
    timer.Start();
  }

  protected static T control<T>(Form form, string name) where T : Control
  {
    return (T)form.Controls.Find(name, true).Single();
  }
}
