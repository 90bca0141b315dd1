namespace Utilities;

using System;

/// <summary>
/// A receiver of sent commands (Context.v registers it, Context.SendBroadcast runs its Invoke):
/// it runs its action.
/// </summary>
internal class Bound {
    private readonly Action action;

    internal Bound(Action action) {
        this.action = action;
    }

    internal void Invoke() {
        if (action != null) {
            action();
        }
    }
}
