namespace IXVOTRO.Droid {
    
    
    /// <summary>
    ///  Fornisce un accesso alle risorse specifiche dell&apos;applicazione, definite in fase di compilazione.
    /// </summary>
    public partial class Resource {
        /// <summary>
        ///  Fornisce un accesso alle risorse di tipo Style, definite in fase di compilazione.
        /// </summary>
        public partial class Style {
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
    }
}
