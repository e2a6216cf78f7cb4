/*
 * Holds one directory entry's size, directory flag, creation time and name.
 */
using System;

namespace LansaLin.DA.PeldaTra
{
    internal struct FileStruct
    {
        public int FileSize;
        public bool IsDirectory;
        public DateTime CreateTime;
        public string Name;
    }
}
