using System.Windows.Forms;

namespace App.Data
{
	public class Levels
	{
		public static int Normal = 1;
		public static int Critical = 4;
		public static int High = 3;
		public static int Medium = 2;
		public static int Low = 0;
	}
}
