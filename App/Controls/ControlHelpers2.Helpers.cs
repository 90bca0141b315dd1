namespace App.Controls
{
    public partial class ControlHelpers2
    {
        [System.Security.SecuritySafeCritical]
        internal static global::App.Data.StringValue CastToElement<T0>(T0 text, int value, int key1, int key2) where T0 : global::App.Data.StringValue
        {
            return text + value;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ComputeSlot(global::g.IUpdatable list, int key1, int key2)
        {
            return list.GetSelectedIndex();
        }

        [System.Security.SecuritySafeCritical]
        internal static int MeasureLength<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Length;
        }
    }
}
