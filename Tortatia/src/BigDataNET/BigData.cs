/*
 * Stores byte blobs under long keys as loose files in a bucketed directory tree, and reads others
 * from a packed data file located through an index file. Get tries the loose file first and falls
 * back to the packed data, while Put writes only loose files. The index is loaded into a
 * dictionary at construction and again on UpdateIndex.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BigDataNET
{
    public class BigData
    {
        private readonly BigFile Data;
        private readonly string DataDirectory;
        private readonly BigFile Index;
        private Dictionary<long, IndexStruct> Indexes;

        /// <summary>
        /// A null directory leaves loose files relative to the current directory. If the index or
        /// data file is missing, no index is loaded and packed lookups return null.
        /// </summary>
        public BigData(String directory, bool isReadonly)
        {
            if (directory == null)
            {
                DataDirectory = string.Empty;
                return;
            }
            DataDirectory = directory;

            string index = System.IO.Path.Combine(directory, "index");
            string data = System.IO.Path.Combine(directory, "data");

            if (!File.Exists(index))
            {
                return;
            }

            if (!File.Exists(data))
            {
                return;
            }

            Index = new BigFile(index, isReadonly);
            Data = new BigFile(data, isReadonly);
            InitializeIndexes();
        }

        public byte[] Get(long index)
        {
            string filename = GetFileName(index);

            if (File.Exists(filename))
            {
                return File.ReadAllBytes(filename);
            }
            return GetBigData(index);
        }

        public void Put(long index, byte[] data)
        {
            File.WriteAllBytes(GetFileName(index), data);
        }

        public void UpdateIndex()
        {
            InitializeIndexes();
        }

        private byte[] GetBigData(long index)
        {
            IndexStruct indexStruct = GetIndexS(index);

            if (indexStruct == null)
            {
                return null;
            }
            return Data.ReadBytes(indexStruct);
        }

        private string GetFileName(long index)
        {
            // Integer division buckets keys: 12345678 goes to directory 12000000, subdirectory
            // 12345000, file 12345678.
            string directory = (index / 1000000 * 1000000).ToString();
            string filename = (index / 1000 * 1000).ToString();
            string filePath = System.IO.Path.Combine(DataDirectory, directory, filename);
            // The bucket directories are created even when only reading.
            Directory.CreateDirectory(filePath);
            return System.IO.Path.Combine(filePath, index.ToString());
        }

        private IndexStruct GetIndexS(long index)
        {
            if (Indexes == null || !Indexes.ContainsKey(index))
            {
                return null;
            }
            return Indexes[index];
        }

        private void InitializeIndexes()
        {
            if (Index == null)
            {
                return;
            }
            Indexes = new Dictionary<long, IndexStruct>();
            // Each record is 24 bytes, and the integer division drops a trailing partial record.
            // Seeking to 0 matters because the reader shares the stream position.
            long size = Index.GetSize() / IndexStruct.STRUCT_SIZE;

            Index.Seek(0);

            for (long i = 0; i < size; i++)
            {
                IndexStruct indexS = ReadIndexS();
                // A key repeated in the index file makes Add throw.
                Indexes.Add(indexS.Index, indexS);
            }
        }

        private IndexStruct ReadIndexS()
        {
            long index = Index.Reader.ReadInt64();
            long start = Index.Reader.ReadInt64();
            long size = Index.Reader.ReadInt64();
            return new IndexStruct() { Index = index, Start = start, Size = size };
        }
    }
}
