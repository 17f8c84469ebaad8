namespace PolyEngine.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("PolyEngine.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap PolyEngine_Logo_Original_100x100
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PolyEngine_Logo_Original_100x100")));
            }
        }
    }
}
