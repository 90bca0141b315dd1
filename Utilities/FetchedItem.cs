using System;
using System.IO;
using App.Data;

namespace Utilities
{
    /// <summary>
    /// The program's assets: Open(name) opens the file of that name under the assets folder
    /// (Assets beside the program) as a stream.
    /// </summary>
    internal class FetchedItem
    {
        private readonly string folder;

        public FetchedItem() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets"))
        {
        }

        public FetchedItem(string folder)
        {
            this.folder = folder;
        }

        public ContentHolder Open(TextValue name)
        {
            return new ContentHolder(File.OpenRead(Path.Combine(folder, (string)name)));
        }
    }
}
