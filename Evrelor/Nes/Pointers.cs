namespace Evrelor.Nes
{
    /// <summary>
    /// An offset in the image file, counting the 16-byte iNES header.
    /// </summary>
    public struct pHRom
    {
        public readonly int Offset;

        public pHRom(int offset)
        {
            this.Offset = offset;
        }

        public static explicit operator pHRom(int offset)
        {
            return new pHRom(offset);
        }
        public static explicit operator int(pHRom p)
        {
            return p.Offset;
        }
        /// <summary>
        /// Adds the 16 bytes of the header.
        /// </summary>
        public static explicit operator pHRom(pUhRom p)
        {
            return p.Headered;
        }
        public static pHRom operator +(pHRom p, int i)
        {
            return new pHRom(p.Offset + i);
        }
        public override string ToString()
        {
            return Offset.ToString("X5");
        }
    }

    /// <summary>
    /// An offset from the start of PRG, leaving out the iNES header.
    /// </summary>
    public struct pUhRom
    {
        public const int HeaderSize = 16;

        public readonly int Offset;

        public pUhRom(int offset)
        {
            this.Offset = offset;
        }

        public pHRom Headered
        {
            get { return new pHRom(Offset + HeaderSize); }
        }

        public static explicit operator pUhRom(int offset)
        {
            return new pUhRom(offset);
        }
        public static pUhRom operator +(pUhRom p, int i)
        {
            return new pUhRom(p.Offset + i);
        }
        public override string ToString()
        {
            return Offset.ToString("X5");
        }
    }

    /// <summary>
    /// An address as the CPU sees it; a mapper turns it into an image offset.
    /// </summary>
    public struct pCpu
    {
        public readonly int Value;

        public pCpu(int value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            return Value.ToString("X4");
        }
    }
}
