using System;
using System.Collections.Generic;

namespace Evrelor.Nes.Mappers
{
    /// <summary>
    /// One arrangement of PRG banks in CPU space: a switchable 16 KB bank at 0x8000 and a fixed
    /// one at 0xC000.
    /// </summary>
    public class Mapper
    {
        public const int BankSize = 0x4000;

        int bank;
        int fixedBank;

        public Mapper(int bank, int fixedBank)
        {
            this.bank = bank;
            this.fixedBank = fixedBank;
        }

        public pHRom ToOffset(pCpu address)
        {
            int a = address.Value;
            if (a >= 0xC000 && a <= 0xFFFF)
                return new pUhRom(fixedBank * BankSize + a - 0xC000).Headered;
            if (a >= 0x8000)
                return new pUhRom(bank * BankSize + a - 0x8000).Headered;
            throw new ArgumentException("Address " + address + " is not in PRG space.");
        }

        public pCpu ToAddress(pHRom offset)
        {
            int o = offset.Offset - pUhRom.HeaderSize;
            int b = o / BankSize;
            if (b == bank)
                return new pCpu(0x8000 + o % BankSize);
            if (b == fixedBank)
                return new pCpu(0xC000 + o % BankSize);
            throw new ArgumentException("Offset " + offset + " is not mapped.");
        }
    }

    public abstract class MapperController
    {
        public abstract Mapper[] CreateMappers(Rom rom);
    }

    /// <summary>
    /// MMC1 in its usual mode: one mapper per PRG bank, each with the last bank fixed at 0xC000.
    /// </summary>
    public class Mmc1Controller : MapperController
    {
        public override Mapper[] CreateMappers(Rom rom)
        {
            int count = rom.Header.PrgBankCount;
            var mappers = new List<Mapper>();
            for (int i = 0; i < count; i++)
                mappers.Add(new Mapper(i, count - 1));
            return mappers.ToArray();
        }
    }
}
