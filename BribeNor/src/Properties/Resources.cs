namespace BribeNor.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx (written by hand in the style of Resources.Designer.cs).
    /// The file keeps this name so that the build names the resource BribeNor.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BribeNor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap pause
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("pause"); }
        }

        internal static global::System.Drawing.Bitmap resume
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("resume"); }
        }
    }
}
