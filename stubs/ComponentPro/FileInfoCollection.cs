// Stand-in for ComponentPro.IO's listing types (FileInfoCollection, FileInfoBase) and progress
// types, as ValriTro uses them; see Ftp.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ComponentPro.IO
{
    public class FileInfoBase
    {
        public FileInfoBase(string name, string fullName)
        {
            Name = name;
            FullName = fullName;
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
    }

    public class FileInfoCollection : IEnumerable<FileInfoBase>
    {
        private readonly List<FileInfoBase> items;

        public FileInfoCollection(IEnumerable<FileInfoBase> files)
        {
            items = files.ToList();
        }

        public int Count { get { return items.Count; } }

        public FileInfoBase this[int index] { get { return items[index]; } }

        public IEnumerator<FileInfoBase> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ProgressFileItem
    {
        public ProgressFileItem(double percentage)
        {
            Percentage = percentage;
        }

        public double Percentage { get; private set; }
    }

    public class FileSystemProgressEventArgs : EventArgs
    {
        public FileSystemProgressEventArgs(ProgressFileItem item)
        {
            CurrentProgressFileItem = item;
        }

        public ProgressFileItem CurrentProgressFileItem { get; private set; }
    }
}
