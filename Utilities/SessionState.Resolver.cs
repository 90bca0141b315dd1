using System;
using System.Reflection;

namespace Utilities
{
    internal static partial class SessionState
    {
        /// <summary>
        /// Resolves a manifest resource the runtime could not find. The program embeds none, so
        /// there is nothing to find.
        /// </summary>
        internal static Assembly m(object sender, ResolveEventArgs args)
        {
            return null;
        }
    }
}
