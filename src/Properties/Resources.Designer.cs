namespace TallaNo.WindowsDesktop.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up the images of Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TallaNo.WindowsDesktop.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap notification
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("notification")));
            }
        }

        internal static global::System.Drawing.Bitmap Modify01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Modify01")));
            }
        }

        internal static global::System.Drawing.Bitmap accessdenied
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("accessdenied")));
            }
        }

        internal static global::System.Drawing.Bitmap FileRead
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FileRead")));
            }
        }

        internal static global::System.Drawing.Bitmap Updated01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Updated01")));
            }
        }

        internal static global::System.Drawing.Bitmap Create
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Create")));
            }
        }

        internal static global::System.Drawing.Bitmap Copied01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Copied01")));
            }
        }

        internal static global::System.Drawing.Bitmap Viwed01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Viwed01")));
            }
        }

        internal static global::System.Drawing.Bitmap Moved01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Moved01")));
            }
        }

        internal static global::System.Drawing.Bitmap Renamed01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Renamed01")));
            }
        }

        internal static global::System.Drawing.Bitmap Delete01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Delete01")));
            }
        }

        internal static global::System.Drawing.Bitmap AnomalyAnalysis
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AnomalyAnalysis")));
            }
        }

        internal static global::System.Drawing.Bitmap Rectangle_8
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Rectangle_8")));
            }
        }

        internal static global::System.Drawing.Bitmap Search
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Search")));
            }
        }

        internal static global::System.Drawing.Bitmap Remove16x16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Remove16x16")));
            }
        }
    }
}
