/*
 * Wraps one file stream with a binary reader, plus a writer when opened writable. Reader, Writer,
 * ReadBytes and Seek all share the same stream position. Read-only mode requires the file to exist
 * and lets other processes keep writing to it, while writable mode creates it if needed.
 */
using System.IO;

namespace BigDataNET
{
    public class BigFile
    {
        public BinaryReader Reader;
        public BinaryWriter Writer;
        private readonly string Filename;
        private readonly FileStream Stream;

        public BigFile(string filename, bool isReadonly)
        {
            Filename = filename;

            if (isReadonly)
            {
                Stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                Reader = new BinaryReader(Stream);
            }
            else
            {
                Stream = new FileStream(Filename, FileMode.OpenOrCreate);
                Reader = new BinaryReader(Stream);
                Writer = new BinaryWriter(Stream);
            }
        }

        public long GetSize()
        {
            return Stream.Length;
        }

        public byte[] ReadBytes(IndexStruct indexS)
        {
            Stream.Seek(indexS.Start, SeekOrigin.Begin);
            // Reads at most Size bytes, fewer at end of file, and Size must fit in an int.
            return Reader.ReadBytes((int)indexS.Size);
        }

        public void Seek(long position)
        {
            Stream.Seek(position, SeekOrigin.Begin);
        }
    }
}
