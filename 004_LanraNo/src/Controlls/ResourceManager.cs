namespace LanraNo.Controlls
{
    /// <summary>
    /// Loading all needed resources
    /// </summary>
    public abstract class ResourceManager
    {
        /// <summary>
        /// Consantly Checking is Resources successfully Loaded
        /// </summary>
        public static bool LoadedResources { get; private set; }
        /// <summary>
        /// Loads All Needed Resources
        /// </summary>
        public static void LoadResources(string uName)
        {
            // The result is kept only in a local variable.
            UserResource ur = new Data.Manager().LoadUserAccess(uName);
        }
    }
}
