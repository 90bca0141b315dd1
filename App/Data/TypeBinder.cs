namespace App.Data
{
    /// <summary>
    /// Names a component by the type that implements it.
    /// </summary>
    public class TypeBinder
    {
        public System.Type TargetType;

        public TypeBinder(System.Type type)
        {
            TargetType = type;
        }
    }
}
