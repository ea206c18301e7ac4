/*
 * Views a level's combo definitions directly in the ROM bytes. Each combo is four tile bytes in
 * one table plus one attribute byte at the same index in a parallel table. ComboTable finds both
 * table offsets from the level and sizes itself from the tile table. Its indexer copies one entry
 * into a ComboDef and writes a ComboDef back. ComboAttributes wraps the attribute byte: the low
 * two bits select a palette, the high six bits hold flags such as solid, water and ladder, and
 * enums name known bit combinations.
 */
using System;
using Evrelor.Nes;

namespace Evrelor.Blast
{
    /// <summary>
    /// the combo table contains tile data and attribute data for 4-tile combos, which make up blocks
    /// </summary>
    public class ComboTable
    {
        public readonly byte[] data;

        public readonly pHRom comboDefs;
        public readonly pHRom comboDefAttributes;

        /// <summary>
        /// gets the level that contains this combo table
        /// </summary>
        public Level Level { get; private set; }

        /// <summary>
        /// gets the number of entries in this table
        /// </summary>
        public int Count { get; set; }

        public ComboTable(Level level)
        {
            this.Level = level;
            this.data = (byte[])level.Rom;
            // Four tile bytes per combo, so a 64-byte block holds 16 combos.
            Count = level.GetDataBlockSize(LevelDataPointers.ComboDefs) / 4;


            comboDefs = level.GetDataOffset(LevelDataPointers.ComboDefs);
            comboDefAttributes = level.GetDataOffset(LevelDataPointers.ComboDefAttributes);
        }


        /// <summary>
        /// ComboDef is a struct copy, so changing a value read from here leaves the ROM unchanged
        /// until it is assigned back through the setter.
        /// </summary>
        public ComboDef this[int i]
        {
            get {
                return new ComboDef(this, i);
            }
            set
            {
                value.WriteTo(this, i);
            }
        }
    }

    public struct ComboDef
    {
        // 1 2
        // 3 4
        public byte tile1, tile2, tile3, tile4;

        /*
         nametable attribute format 8px
         11 = top 16px of attr table entry
         11 = left 16px of entry
         url: http://www.nesdev.org/wiki/PPU_attribute_tables
         */

        public ComboAttributes attributes;

        public ComboDef(ComboTable table, int index)
        {
            // tile data
            pHRom comboIndex = table.comboDefs + (index * 4);
            // Index 3 reads tiles at comboDefs + 12 to + 15 and its attribute at
            // comboDefAttributes + 3.
            pHRom attributeIndex = table.comboDefAttributes + index;

            var ptr = table.data;
            tile1 = ptr[comboIndex.Offset + 0];
            tile2 = ptr[comboIndex.Offset + 1];
            tile3 = ptr[comboIndex.Offset + 2];
            tile4 = ptr[comboIndex.Offset + 3];
            attributes = (ComboAttributes)table.data[attributeIndex.Offset];
        }

        /// <summary>
        /// Mirror of the constructor: writes the four tiles and the attribute byte back, using the
        /// implicit byte conversion.
        /// </summary>
        public void WriteTo(ComboTable table, int index)
        {
            // tile data
            pHRom comboIndex = table.comboDefs + (index * 4);
            pHRom attributeIndex = table.comboDefAttributes + index;

            var ptr = table.data;
            ptr[comboIndex.Offset + 0] = tile1;
            ptr[comboIndex.Offset + 1] = tile2;
            ptr[comboIndex.Offset + 2] = tile3;
            ptr[comboIndex.Offset + 3] = tile4;
            ptr[attributeIndex.Offset] = attributes;
        }


    }



    /// <summary>
    /// The low two bits are the palette index and the upper six bits are the flags.
    /// </summary>
    public struct ComboAttributes
    {
        [Flags]
        public enum ComboAttributeFlags : byte
        {
            none = 0,
            paletteMask = 0x03,
            flagMask = 0xFC,
            DoorIsForGuy = 0x04,
            Door = 0x08,
            Damage = 0x10,
            Ladder = 0x20,
            Water = 0x40,
            Solid = 0x80,
            /// <summary>
            /// These aliases share their bits with Ladder and Damage.
            /// </summary>
            LadderBit = Ladder,
            DamageBit = Damage,
        }

        public enum ComboOverheadType:byte
        {
            Normal = 0,
            Foreground = 0x04,
            Door = 0x08,
            Damage = 0x10,
            Unk1 = 0x20,
            Unk2 = 0x40,
            Solid = 0x80,
            /// <summary>
            /// Named values are bit unions of the flags: DeathWater is Damage plus the 0x04 bit,
            /// Passage is Solid plus Door, and Breakable is Solid plus the 0x40 bit.
            /// </summary>
            DeathWater = 0x14,
            Passage = 0x88,
            Breakable = 0xC0,
        }

        public enum ComboType : byte{
			Normal = 0,
			GuyFlag = 0x04,
			Door = 0x08,
			Damage = 0x10,
			Ladder = 0x20,
			Water = 0x40,
			Solid = 0x80,
			/// <summary>
			/// Combined values: DoorForGuy is Door plus GuyFlag, Lava is Water plus Damage,
			/// LadderTop is Solid plus Ladder, LadderInWater is Ladder plus Water, and guyHidden is
			/// 0x30.
			/// </summary>
			DoorForGuy = 0x0C,
			Lava = 0x50,
			LadderTop = 0xA0,
			Breakable = 0xC0,
			LadderInWater = 0x60,
			Passage = 0x88,
			guyHidden = Ladder | Damage,
        }

        ComboAttributeFlags value;

        public ComboAttributes(byte value)
        {
            this.value = (ComboAttributeFlags)value;
        }

        public static implicit operator byte(ComboAttributes c)
        {
          return (byte)c.value;
        }
        /// <summary>
        /// Conversion from byte is explicit and conversion to byte is implicit, so writing back to
        /// the ROM needs no cast.
        /// </summary>
        public static explicit operator ComboAttributes(byte c)
        {
            return new ComboAttributes(c);
        }

        public int PaletteIndex
        {
            get
            {
                return (byte) (value & ComboAttributeFlags.paletteMask);
            }
            set
            {
                // Keeps the flag bits and replaces the low two: 0x85 set to palette 2 becomes
                // 0x86. Only the low two bits of the new value are used, so 6 also gives palette
                // 2.
                this.value = (ComboAttributeFlags)((byte) value & (byte)ComboAttributeFlags.paletteMask | (byte)this.value & unchecked((byte)~ComboAttributeFlags.paletteMask));
            }
        }

        public ComboAttributeFlags PhysicsFlags
        {
            get
            {
                return (ComboAttributeFlags) (value & ComboAttributeFlags.flagMask);
            }
            set
            {
                // Keeps the palette bits and replaces the upper six with those of the new value.
                this.value = (ComboAttributeFlags) ((byte) this.value & unchecked((byte) ~ComboAttributeFlags.flagMask) | (byte) value & (byte) ComboAttributeFlags.flagMask);
            }
        }

        public bool CheckFlag(ComboAttributeFlags flag)
        {
            // True only when every bit of flag is set, so a multi-bit flag needs all of its bits.
            return (value & flag) == flag;
        }

        public void SetFlag(ComboAttributeFlags flag, bool value)
        {
            if(value)
            {
                this.value = (ComboAttributeFlags)((byte)this.value | (byte)flag);
            }
            else
            {
                // Clearing removes every bit in flag.
                this.value = (ComboAttributeFlags)((byte)this.value & ~(byte)flag);
            }
        }

        public bool LadderFlag
        {
            // The same test as CheckFlag, written out.
            get { return (value & ComboAttributeFlags.Ladder) == ComboAttributeFlags.Ladder; }
            set { SetFlag(ComboAttributeFlags.Ladder, value); }
        }
        public bool SolidFlag
        {
            get { return CheckFlag(ComboAttributeFlags.Solid); }
            set { SetFlag(ComboAttributeFlags.Solid, value); }
        }
        public bool WaterFlag
        {
            get { return CheckFlag(ComboAttributeFlags.Water); }
            set { SetFlag(ComboAttributeFlags.Water, value); }
        }
        public bool DamageFlag
        {
            get { return CheckFlag(ComboAttributeFlags.Damage); }
            set { SetFlag(ComboAttributeFlags.Damage, value); }
        }
        public bool DoorFlag
        {
            get { return CheckFlag(ComboAttributeFlags.Door); }
            set { SetFlag(ComboAttributeFlags.Door, value); }
        }
        public bool DoorIsForGuyFlag
        {
            get { return CheckFlag(ComboAttributeFlags.DoorIsForGuy); }
            set { SetFlag(ComboAttributeFlags.DoorIsForGuy, value); }
        }

        

        public ComboType PhysicsType
        {
            get {
                // Casts the whole byte, palette bits included, so 0x81 does not equal
                // ComboType.Solid.
                return (ComboType)value;
            }
        }
    }
}
