namespace RevisionBackup.Properties
{
  /// <summary>
  /// Strongly typed access to the images in Resources.resx, in the form the resource designer
  /// writes.
  /// </summary>
  internal class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;

    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if( object.ReferenceEquals(resourceMan, null) )
        {
          resourceMan = new global::System.Resources.ResourceManager("RevisionBackup.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static System.Drawing.Bitmap gear_16xLG
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gear_16xLG"); }
    }

    internal static System.Drawing.Bitmap FileGroup_10135_16x
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FileGroup_10135_16x"); }
    }

    internal static System.Drawing.Bitmap Symbols_Stop_16xLG
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Symbols_Stop_16xLG"); }
    }

    internal static System.Drawing.Bitmap Symbols_Play_16xLG
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Symbols_Play_16xLG"); }
    }
  }
}
