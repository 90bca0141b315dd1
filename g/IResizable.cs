using System.Windows.Forms;

namespace g
{
    /// <summary>
    /// A layout whose cells can be sized: mj for a cell of a control, ml for the size of its
    /// cells.
    /// </summary>
    public abstract class IResizable
    {
        public abstract void mj<T>(T control, int column, int row);

        public abstract void ml(SizeType type, int size);
    }
}
