namespace Utilities
{
    /// <summary>
    /// How a bar is laid out in its row: a width, a height (n: as high as the row) and the share
    /// of the row's width it takes (Weight).
    /// </summary>
    public class Bounds
    {
        public static int n = -1;

        public int Width;
        public int Height;
        public float Weight;

        public Bounds(int width, int height, float weight)
        {
            Width = width;
            Height = height;
            Weight = weight;
        }
    }
}
