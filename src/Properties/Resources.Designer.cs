namespace Posilac.Properties
{
    /// <summary>
    /// Silně typovaný přístup k prostředkům Properties/Resources.resx
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Posilac.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Search
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Search")));
            }
        }
    }
}
