namespace Utilities;

using System;

/// <summary>
/// The machine the program runs on: GetCount() is its number of processors, the default number
/// of connections of a download.
/// </summary>
internal class ItemHandle {
    private static readonly ItemHandle machine = new ItemHandle();

    private ItemHandle() {
    }

    internal static ItemHandle GetDefault() {
        return machine;
    }

    internal int GetCount() {
        return Environment.ProcessorCount;
    }
}
