using System.Windows.Forms;

namespace App.Data
{
	public class ModeHelper
	{
		public static int SecondaryMode = 2;
		public static int DefaultMode = 1;

		public static int ComputeValue(SubscriptionHub a, int b)
		{
			object c;
			c    = a.CreateBuffer();
			return (int)(SizeResolver.ResolveSize(SizeResolver.LastValue, b, (c as FileDataStore).CreateBuffer()));
		}
	}
}
