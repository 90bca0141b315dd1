namespace g
{
    public static class by
    {
        /// <summary>
        /// Sets how a menu item shows on the bar (ItemRecord.v: always).
        /// </summary>
        public static void e(object item, int showAsAction)
        {
            ((ItemRecord)item).ShowAsAction = showAsAction;
        }
    }
}
