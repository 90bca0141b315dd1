/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace App.Data
{
    public class Translator
    {
        public Translator()
        {
        }
    }
}
