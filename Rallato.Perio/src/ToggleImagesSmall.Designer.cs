namespace Rallato.Perio {
    /// <summary>
    ///   Typed access to the small toggle images (resource Rallato.Perio.ToggleImagesSmall).
    /// </summary>
    internal class ToggleImagesSmall {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Rallato.Perio.ToggleImagesSmall", typeof(ToggleImagesSmall).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap copytoclip {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("copytoclip")));
            }
        }
    }
}
