/*
 * Holds two shared, writable static ints, Zero and One, which start at 0 and 1.
 */
namespace App.Data {
    public class Defaults {
        public static int Zero = 0;
        public static int One = 1;

        public Defaults() {
        }
    }
}
