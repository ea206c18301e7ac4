using System;
using System.IO;
using Evrelor.Nes.Mappers;

namespace Evrelor.Nes
{
    /// <summary>
    /// A cartridge image held in memory. Edits go straight into data; IsModified compares it with
    /// the bytes last loaded or saved.
    /// </summary>
    public class Rom
    {
        public byte[] data;
        byte[] savedData;

        public Rom(string filePath)
            : this(File.ReadAllBytes(filePath))
        {
        }

        public Rom(Stream dataStream)
            : this(ReadAll(dataStream, -1))
        {
        }

        public Rom(Stream dataStream, int byteCount)
            : this(ReadAll(dataStream, byteCount))
        {
        }

        Rom(byte[] data)
        {
            this.data = data;
            this.savedData = (byte[])data.Clone();
            this.Header = new iNesHeader(this);
        }

        static byte[] ReadAll(Stream stream, int byteCount)
        {
            if (byteCount < 0)
            {
                using (var copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }

            byte[] result = new byte[byteCount];
            int read = 0;
            while (read < byteCount)
            {
                int n = stream.Read(result, read, byteCount - read);
                if (n == 0)
                    throw new EndOfStreamException("The stream holds fewer than " + byteCount + " bytes.");
                read += n;
            }
            return result;
        }

        public iNesHeader Header { get; private set; }

        public byte this[pHRom offset]
        {
            get { return data[offset.Offset]; }
            set { data[offset.Offset] = value; }
        }

        public static explicit operator byte[](Rom rom)
        {
            return rom.data;
        }

        /// <summary>
        /// Reads a two-byte pointer, low byte first.
        /// </summary>
        public pCpu GetPtr(pHRom offset)
        {
            return new pCpu(data[offset.Offset] | data[offset.Offset + 1] << 8);
        }

        public void SetPtr(pHRom offset, pCpu pointer)
        {
            data[offset.Offset] = (byte)pointer.Value;
            data[offset.Offset + 1] = (byte)(pointer.Value >> 8);
        }

        /// <summary>
        /// Reads entry index of a table of two-byte pointers.
        /// </summary>
        public pCpu GetTablePtr(pHRom table, int index)
        {
            return GetPtr(table + index * 2);
        }

        public bool IsModified
        {
            get
            {
                if (data.Length != savedData.Length)
                    return true;
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] != savedData[i])
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes edits that are held outside data into it. The base holds none.
        /// </summary>
        public virtual void CommitChanges()
        {
        }

        /// <summary>
        /// Called before data is written to the file: commits pending edits and takes data as the
        /// saved state.
        /// </summary>
        public virtual void BeforeSave()
        {
            CommitChanges();
            savedData = (byte[])data.Clone();
        }
    }

    /// <summary>
    /// A Rom whose PRG banks are reached through the mappers of TController.
    /// </summary>
    public class Rom<TController> : Rom where TController : MapperController, new()
    {
        Mapper[] mappers;

        public Rom(string filePath)
            : base(filePath)
        {
            CreateMappers();
        }

        public Rom(Stream dataStream)
            : base(dataStream)
        {
            CreateMappers();
        }

        public Rom(Stream dataStream, int byteCount)
            : base(dataStream, byteCount)
        {
            CreateMappers();
        }

        void CreateMappers()
        {
            mappers = new TController().CreateMappers(this);
        }

        public System.Collections.Generic.IList<Mapper> Mappers
        {
            get { return Array.AsReadOnly(mappers); }
        }
    }

    /// <summary>
    /// The 16-byte iNES header at the start of the image.
    /// </summary>
    public class iNesHeader
    {
        Rom rom;

        public iNesHeader(Rom rom)
        {
            this.rom = rom;
        }

        /// <summary>
        /// Number of 16 KB PRG banks.
        /// </summary>
        public int PrgBankCount
        {
            get { return rom.data[4]; }
        }

        /// <summary>
        /// Bit 0 of byte 9.
        /// </summary>
        public bool PalFlagA
        {
            get { return (rom.data[9] & 1) != 0; }
        }

        /// <summary>
        /// Bits 0-1 of byte 10.
        /// </summary>
        public PalMode PalFlagB
        {
            get { return (PalMode)(rom.data[10] & 3); }
        }
    }

    public enum PalMode
    {
        Ntsc = 0,
        Dual = 1,
        Pal = 2,
        Dual2 = 3
    }

    /// <summary>
    /// Offsets of 16 KB PRG banks.
    /// </summary>
    public enum Bank16
    {
        overheadBank0 = 0x0000,
        overheadBank1 = 0x4000,
        tankBank = 0x8000
    }

    /// <summary>
    /// A table of two-byte CPU pointers in the image; setting an entry writes the image.
    /// </summary>
    public class PointerTable
    {
        Rom rom;
        pHRom offset;

        public PointerTable(Rom rom, pHRom offset)
        {
            this.rom = rom;
            this.offset = offset;
        }

        public pCpu this[int index]
        {
            get { return rom.GetTablePtr(offset, index); }
            set { rom.SetPtr(offset + index * 2, value); }
        }
    }
}
