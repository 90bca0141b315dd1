namespace App.Data
{
	public class RecordHolder
	{
		public RecordHolder(int a)
		{
			RecordHolder c;
			int b;
			c    = this;
			b    = a;
			c.state.Value = b;
		}

		StringPool.StateHolder state = new StringPool.StateHolder();

	}
}
