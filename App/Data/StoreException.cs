/*
 * An exception type with only a parameterless constructor, so it carries the base class's default
 * message.
 */
namespace App.Data {
    public class StoreException : System.Exception {
        public StoreException() {
        }
    }
}
