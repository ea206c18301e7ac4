/*
 * Declares the enumerations shared across the editor: level identifiers, grid sizes, paint and
 * edit modes, level data section slots, scroll directions and overhead object type codes. Several
 * are marked [Flags], so their values can be combined bitwise.
 */
using System;

namespace Evrelor.Blast
{
	/// <summary>
	/// Each named size is half of the one above it, from 256 down to 8. Each is a single bit, so
	/// OR-ing two of them gives a value that matches no member.
	/// </summary>
	[Flags]
	public enum GridScale
	{
		None = 0,
		Screen = 256,
		Screen_Half = 128,
		Screen_Quarter = 64,
		Screen_8th = 32,
		Screen_16th = 16,
		Screen_32nd = 8
	}

	/// <summary>
	/// Tank levels use 0 to 7 and overhead levels use 8 to 15, so OverheadN equals 8 + N. The two
	/// negative members lie outside both ranges.
	/// </summary>
	public enum LevelIndex
	{
		Tank0 = 0,
		Tank1 = 1,
		Tank2 = 2,
		Tank3 = 3,
		Tank4 = 4,
		Tank5 = 5,
		Tank6 = 6,
		Tank7 = 7,
		Overhead0 = 8,
		Overhead1 = 9,
		Overhead2 = 10,
		Overhead3 = 11,
		Overhead4 = 12,
		Overhead5 = 13,
		Overhead6 = 14,
		Overhead7 = 15,
		Invalid = -1,
		Unspecified = -2
	}

	#region CHR Definitions and Colors


	#region File Opening/Building stuff
	public enum PaintMode
	{
		Paint = 0,
		Grab = 1
	}
	#endregion

	#region LEVEL DATA

	#region Section Start Offsets

	public enum LevelDataPointers
	{
		Palette = 0,
		ComboDefAttributes = 1,
		ComboDefs = 2,
		StructDefs = 3,
		BlockDefs = 4,
		Map = 5
	}
	#endregion

	#endregion

	#region Tank And Overhead

	#region Object Init

	/// <summary>
	/// Stored as a byte. The whole range 0x10 to 0x1F is named Invalid, and more Invalid entries
	/// fall between 0x2A and 0x33.
	/// </summary>
	public enum OverheadObjectType : byte
	{
		Robot = 0,
		Eye = 0x1,
		Robed_Skeleton = 0x02,
		Eye_Spawn = 0x03,
		RotatingCamera = 0x04,
		Gumdrop = 0x05,
		Flyer_Spawn = 0x06,
		Charging_Robot = 0x07,
		Spinner = 0x08,
		Cross_Shooter = 0x09,
		Vertical_Camera = 0x0A,
		Horizontal_Camera = 0x0B,
		Slider = 0x0C,
		Spitter = 0x0D,
		Zombie_Head = 0x0E,
		Red_Gumdrop = 0x0F,

		Invalid_10 = 0x10,
		Invalid_11 = 0x11,
		Invalid_12 = 0x12,
		Invalid_13 = 0x13,
		Invalid_14 = 0x14,
		Invalid_15 = 0x15,
		Invalid_16 = 0x16,
		Invalid_17 = 0x17,
		Invalid_18 = 0x18,
		Invalid_19 = 0x19,
		Invalid_1a = 0x1a,
		Invalid_1b = 0x1b,
		Invalid_1c = 0x1c,
		Invalid_1d = 0x1d,
		Invalid_1e = 0x1e,
		Invalid_1f = 0x1f,

		Level_Boss = 0x20,
		P = 0x21,
		P_x_4 = 0x22,
		Gun = 0x23,
		Gun_x_4 = 0x24,
		H = 0x25,
		H_x_4 = 0x26,
		Homing_Missile = 0x27,
		Thunder_Break = 0x28,
		Multi_Warhead = 0x29,
		Invalid_Boss = 0x2a,
		Invalid_2B = 0x2b,
		Invalid_2C = 0x2c,
		Invalid_2D = 0x2d,
		Invalid_Boss_Spawn = 0x2e,
		Invalid_Boss_7 = 0x2f,
		Invalid_Boss_6 = 0x30,
		Invalid_Boss_1 = 0x31,
		Invalid_Boss_5 = 0x32,
		Invalid_Final_Boss = 0x33,

		Mystery_Bonus = 0x34,
		Mystery_Enemy = 0x35,
		Mystery_Enemy_2 = 0x36,
		Mystery_Enemy_3 = 0x37
	}

	#endregion


	#endregion

	/// <summary>
	/// Horizontal and Vertical are separate bits, so both together give 3, which has no named
	/// member. Invalid is 0, with no bits set.
	/// </summary>
	[Flags]
	public enum ScrollDirection
	{
		Invalid = 0,
		Horizontal = 1,
		Vertical = 2
	}

	#endregion

	/// <summary>
	/// Each mode is a distinct bit from 16 to 1024. There is no zero member, so a default value
	/// matches none of them.
	/// </summary>
	[Flags]
	public enum LevelViewEditMode
	{
		Blocks = 64,
		Structs = 32,
		Combos = 16,
		Scroll = 128,
		Obj = 256,
		Door = 512,
		StartPoint = 1024
	}
}
