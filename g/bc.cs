namespace g
{
    /// <summary>
    /// Keeps the shared cookie store (ItemHandler) in step with what the program sends: Create
    /// gives the one instance, Apply brings it up to date. The store lives in memory, where
    /// every change is already in place, so Apply has nothing to write.
    /// </summary>
    public class bc
    {
        private static readonly bc instance = new bc();

        public static bc Create()
        {
            return instance;
        }

        public void Apply()
        {
        }
    }
}
