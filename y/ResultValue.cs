namespace y
{
    /// <summary>
    /// A context over another one with a style: controls made with it take the base context's
    /// resources and services. Every screen is one (over itself).
    /// </summary>
    public class ResultValue : Context
    {
        public readonly Context Base;
        public readonly int Style;

        public ResultValue(Context context, int style)
        {
            Base = context;
            Style = style;
        }

        protected ResultValue()
        {
        }

        public override object GetView()
        {
            return Base == null ? base.GetView() : Base.GetView();
        }

        public override ColumnValue GetCurrentUri()
        {
            return Base == null ? base.GetCurrentUri() : Base.GetCurrentUri();
        }

        /// <summary>
        /// The screen this context belongs to: itself for a screen, else its base's.
        /// </summary>
        public g.HostContext Screen
        {
            get
            {
                Context context = this;
                while (context is ResultValue && !(context is g.HostContext))
                {
                    context = ((ResultValue)context).Base;
                }
                return context as g.HostContext;
            }
        }
    }
}
