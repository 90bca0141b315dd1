namespace y
{
    public static class AppFlags
    {
        /// <summary>
        /// The file whose icon the program's windows show: the program itself.
        /// </summary>
        public static readonly string IconName = System.IO.Path.GetFileName(typeof(AppFlags).Assembly.Location);
    }
}
