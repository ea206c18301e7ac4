/*
 * Defines the editor's sprites for tank and overhead objects as static SpriteDef fields. Each is
 * built either from an explicit SpriteTile list or by the MakeSprite helpers, which fill in
 * regular runs of tile numbers. The fields are then gathered into AllTankSprites and
 * AllOverheadSprites. C# runs static field initializers in textual order, so each array must stay
 * below every field it lists; placed above them, it would capture null entries.
 */
using Evrelor.Nes;

namespace Evrelor.Blast
{
	/// <summary>
	/// These values are passed on as palette numbers, cast to int or byte.
	/// </summary>
	public enum BlastSpriteColor
	{
		Red = 0,
		Gray = 1,
		Green = 2,
	}

	public static class SpriteDefs
	{
		/// <summary>
		/// AllTankSprites uses this sprite for two of its entries.
		/// </summary>
		public static SpriteDef Invalid = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Red,
			// @formatter:off
			  23,  24,
			  24,  23
			// @formatter:on
		);

		#region Tank Enemies

		public static SpriteDef Caterpillar = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Gray,
			// @formatter:off
			   0x00, 0x00,
			   0xC0, 0xD0
			// @formatter:on
		);

		public static SpriteDef BulletV = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Gray,
			// @formatter:off
			0xE9, 0xF9,
			0xEA, 0xFA
			// @formatter:on
		);

		/// <summary>
		/// BulletH and BulletV differ only in tile numbers. RedBulletH and RedBulletV repeat the
		/// same tiles in red.
		/// </summary>
		public static SpriteDef BulletH = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Gray,
			// @formatter:off
			0xEC, 0xFC,
			0xED, 0xFD
			// @formatter:on
		);

		/// <summary>
		/// MakeSprite takes the width and height in tiles, the first tile number and the color.
		/// Hulk, 2 by 3 from 0xC0, covers 0xC0 to 0xC2 in the left column and 0xD0 to 0xD2 in the
		/// right.
		/// </summary>
		public static SpriteDef CaterpillarDropper = MakeSprite(2, 2, 0xCB, BlastSpriteColor.Red);
		public static SpriteDef Hulk = MakeSprite(2, 3, 0xC0, BlastSpriteColor.Gray);
		public static SpriteDef Hopper = MakeSprite(2, 3, 0xAB, BlastSpriteColor.Gray);
		public static SpriteDef RedCaterpillar = MakeSprite(2, 1, 0xC0, BlastSpriteColor.Red);

		/// <summary>
		/// The overload without a color uses gray.
		/// </summary>
		public static SpriteDef Mine = MakeSprite(2, 1, 0xC9);

		/// <summary>
		/// Every tile is flipped vertically. The upper row uses 0xE2/0xF2 and the lower row
		/// 0xE0/0xF0, so the block is reversed as a whole, not only tile by tile.
		/// </summary>
		public static SpriteDef CeilingTurret = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xE2, 0, 0, Flip.VFlip, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xF2, 8, 0, Flip.VFlip, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xE0, 0, 8, Flip.VFlip, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xF0, 8, 8, Flip.VFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		public static SpriteDef BomberRock = MakeSprite(2, 2, 0xAE);
		public static SpriteDef SpaceShip = MakeSprite(3, 2, 0xC7);
		public static SpriteDef Bomber = MakeSprite(2, 2, 0xA4);

		public static SpriteDef SwoopingSphere = MakeSprite(2, 2, 0xA8);
		public static SpriteDef Bee = MakeSprite(2, 2, 0xC3);

		/// <summary>
		/// The lower row repeats the upper row's tiles flipped vertically, the same layout
		/// MakeSprite_MirrorV(2, 0xA2, BlastSpriteColor.Gray) builds.
		/// </summary>
		public static SpriteDef Orb = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xA2, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB2, 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xA2, 0, 8, Flip.VFlip, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB2, 8, 8, Flip.VFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		public static SpriteDef RedSkullBomber = MakeSprite(2, 2, 0xA4, BlastSpriteColor.Red);
		public static SpriteDef Shooter = MakeSprite(2, 2, 0xA8);

		/// <summary>
		/// Same mirrored layout as Orb, with each column's tile number one higher.
		/// </summary>
		public static SpriteDef KamikazeOrb = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xA3, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB3, 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xA3, 0, 8, Flip.VFlip, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB3, 8, 8, Flip.VFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		public static SpriteDef RedCaterpillarDropper = MakeSprite(2, 2, 0xA4, BlastSpriteColor.Red);
		/// <summary>
		/// RedFlyer and Flyer share their tiles and differ only in color.
		/// </summary>
		public static SpriteDef RedFlyer = MakeSprite_MirrorV(2, 0xC6, BlastSpriteColor.Red);
		public static SpriteDef Flyer = MakeSprite_MirrorV(2, 0xC6, BlastSpriteColor.Gray);
		public static SpriteDef Hand = MakeSprite(2, 3, 0xCB);
		public static SpriteDef JellyFish = MakeSprite(2, 2, 0xE4);
		public static SpriteDef ScubaSteve = MakeSprite(2, 1, 0xC6);
		public static SpriteDef RunningShell = MakeSprite(2, 2, 0xE0);
		public static SpriteDef Submersible = MakeSprite(3, 2, 0xD8);

		/// <summary>
		/// Written out tile by tile because its numbers, 0xEB, 0xFB, 0xED over 0xEC, 0xFF, 0xEF, do
		/// not follow MakeSprite's pattern of +16 per column and +1 per row.
		/// </summary>
		public static SpriteDef CrescentRoller = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xEB, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xFB, 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xED, 0x10, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xEC, 0, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xFF, 8, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xEF, 0x10, 8, Flip.None, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		public static SpriteDef BombCanister = MakeSprite(2, 2, 0xAC);

		public static SpriteDef RedBulletV = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Red,
			// @formatter:off
			0xE9, 0xF9,
			0xEA, 0xFA
			// @formatter:on
		);

		public static SpriteDef RedBulletH = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Red,
			// @formatter:off
			0xEC, 0xFC,
			0xED, 0xFD
			// @formatter:on
		);

		#endregion

		#region Tank Tiles and Items

		/// <summary>
		/// All four positions use the same tile.
		/// </summary>
		public static SpriteDef GuardedGate = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Red,
			// @formatter:off
			0x59, 0x59,
			0x59, 0x59
			// @formatter:on
		);
		/// <summary>
		/// Eight entries at two per row give four rows, twice the height of GuardedGate.
		/// </summary>
		public static SpriteDef Wallguard = SpriteDef.FromSquareLayout(2, (int)BlastSpriteColor.Green,
			// @formatter:off
			0x5B, 0x5B,
			0x5B, 0x5B,
			0x5B, 0x5B,
			0x5B, 0x5B
			// @formatter:on
		);

		/// <summary>
		/// Each pickup and its 4 variant share tiles; the variant differs only by being red.
		/// </summary>
		public static SpriteDef P = MakeSprite(2, 2, 0x60);
		public static SpriteDef P4 = MakeSprite(2, 2, 0x60, BlastSpriteColor.Red);
		public static SpriteDef Gun = MakeSprite(2, 2, 0x6A);
		public static SpriteDef Gun4 = MakeSprite(2, 2, 0x6A, BlastSpriteColor.Red);
		public static SpriteDef H = MakeSprite(2, 2, 0x62);
		public static SpriteDef H4 = MakeSprite(2, 2, 0x62, BlastSpriteColor.Red);
		public static SpriteDef Homing = MakeSprite(2, 2, 0x64);
		public static SpriteDef Thunder = MakeSprite(2, 2, 0x68);
		public static SpriteDef Missiles = MakeSprite(2, 2, 0x66);
		public static SpriteDef Lock = MakeSprite(2, 2, 0x8E);

		/// <summary>
		/// Hopper, Invalid and Lock each appear twice. Inserting, removing or reordering an entry
		/// shifts the position of every entry after it.
		/// </summary>
		public static SpriteDef[] AllTankSprites = new SpriteDef[]
		{
			Caterpillar,
			BulletH,
			BulletV,
			CaterpillarDropper,
			Hulk,
			Hopper,
			RedCaterpillar,
			Mine,

			CeilingTurret,
			BomberRock,
			SpaceShip,
			Bomber,
			SwoopingSphere,
			Bee,
			Orb,
			RedCaterpillarDropper,
			Shooter,
			KamikazeOrb,
			Hopper,
			RedFlyer,
			Flyer,
			Hand,
			JellyFish,
			ScubaSteve,
			RunningShell,
			Submersible,
			CrescentRoller,
			BombCanister,
			RedBulletH,
			RedBulletV,
			Invalid,
			Invalid,
			Wallguard,
			P, P4, Gun, Gun4, H, H4, Homing, Thunder, Missiles, GuardedGate,
			Lock,
			Lock,
		};

		#endregion

		#region Overhead Enemies

		/// <summary>
		/// One tile wide and two tall, starting at 0x60.
		/// </summary>
		public static SpriteDef InvalidOverhead = MakeSprite(1, 2, 0x60);

		public static SpriteDef Gumdrop = MakeSprite(2, 2, 0xC6);
		public static SpriteDef RedGumdrop = MakeSprite(2, 2, 0xC6, BlastSpriteColor.Red);

		/// <summary>
		/// A 3 by 4 grid. Tiles sit in columns at x 0x100 - 8, 0 and 8, and in rows at y 0x100 -
		/// 16, 0x100 - 8, 0 and 8. In each row the right tile reuses the left tile flipped
		/// horizontally, so the sprite is mirror-symmetric, and the centre tile number is the left
		/// one plus 0x10.
		/// </summary>
		public static SpriteDef Spinner = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xE8, 0x100 - 8, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xf8, 0, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xe8, 8, 0x100 - 16, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xe9, 0x100 - 8, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xf9, 0x0, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xe9, 0x8, 0x100 - 8, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xea, 0x100 - 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xfa, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xea, 8, 0, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xeb, 0x100 - 8, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xfb, 0, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xeb, 8, 8, Flip.HFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		/// <summary>
		/// Same grid and mirroring as Spinner, starting at tile 0xA8.
		/// </summary>
		public static SpriteDef Spitter = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xA8, 0x100 - 8, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB8, 0, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xA8, 8, 0x100 - 16, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xA9, 0x100 - 8, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xB9, 0x0, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xA9, 0x8, 0x100 - 8, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xAA, 0x100 - 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xBA, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xAA, 8, 0, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xAB, 0x100 - 8, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xBB, 0, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xAB, 8, 8, Flip.HFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);
		public static SpriteDef Camera = MakeSprite(2, 2, 0xA4);
		public static SpriteDef Skull = MakeSprite(3, 4, 0xDC);

		/// <summary>
		/// Overhead pickups start at 0x80 and step up by two. The 4 variants reuse their base tiles
		/// in red.
		/// </summary>
		public static SpriteDef OverheadP = MakeSprite(2, 2, 0x80, BlastSpriteColor.Gray);
		public static SpriteDef OverheadP4 = MakeSprite(2, 2, 0x80, BlastSpriteColor.Red);
		public static SpriteDef OverheadH = MakeSprite(2, 2, 0x82, BlastSpriteColor.Gray);
		public static SpriteDef OverheadH4 = MakeSprite(2, 2, 0x82, BlastSpriteColor.Red);
		public static SpriteDef OverheadHoming = MakeSprite(2, 2, 0x84, BlastSpriteColor.Gray);
		public static SpriteDef OverheadWarhead = MakeSprite(2, 2, 0x86, BlastSpriteColor.Gray);
		public static SpriteDef OverheadThunder = MakeSprite(2, 2, 0x88, BlastSpriteColor.Gray);
		public static SpriteDef OverheadGun = MakeSprite(2, 2, 0x8A, BlastSpriteColor.Gray);
		public static SpriteDef OverheadGun4 = MakeSprite(2, 2, 0x8A, BlastSpriteColor.Red);

		public static SpriteDef Item = MakeSprite(3, 2, 0xA0);

		public static SpriteDef OverheadFlyer = MakeSprite(2, 2, 0xE6);

		public static SpriteDef Eye = MakeSprite(2, 2, 0xA4);
		public static SpriteDef EyeSpawn = MakeSprite(2, 2, 0xA2);

		/// <summary>
		/// Same grid and mirroring as Spinner, starting at tile 0xC4.
		/// </summary>
		public static SpriteDef Teleporter = new SpriteDef(
			// @formatter:off
			new SpriteTile(0xC4, 0x100 - 8, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xD4, 0, 0x100 - 16, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xC4, 8, 0x100 - 16, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xC5, 0x100 - 8, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xD5, 0x0, 0x100 - 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xC5, 0x8, 0x100 - 8, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xC6, 0x100 - 8, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xD6, 0, 0, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xC6, 8, 0, Flip.HFlip, (int)BlastSpriteColor.Gray),

			new SpriteTile(0xC7, 0x100 - 8, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xD7, 0, 8, Flip.None, (int)BlastSpriteColor.Gray),
			new SpriteTile(0xC7, 8, 8, Flip.HFlip, (int)BlastSpriteColor.Gray)
			// @formatter:on
		);

		public static SpriteDef Slider = MakeSprite(2, 2, 0xA2);

		/// <summary>
		/// RobotA uses the same 3 by 4 block from 0xDC as Skull, but the offset overload shifts it
		/// by -8 on x.
		/// </summary>
		public static SpriteDef RobotA = MakeSprite(3, 4, 0xDC, BlastSpriteColor.Gray, -8, 0);
		public static SpriteDef RobotB = MakeSprite(3, 4, 0xAC, BlastSpriteColor.Gray, -8, 0);

		/// <summary>
		/// Entry positions line up with OverheadObjectType values up to Multi_Warhead. For example,
		/// sixteen InvalidOverhead entries fill 0x10 to 0x1F, Item sits at 0x20 and OverheadP at
		/// 0x21, matching P. The last entry is at 0x2C. Inserting or removing an entry would shift
		/// every later one out of step with those values.
		/// </summary>
		public static SpriteDef[] AllOverheadSprites = new SpriteDef[]
		{
			RobotA,
			Eye,
			Teleporter,
			EyeSpawn,
			Camera,
			Gumdrop,
			OverheadFlyer,
			RobotB,
			Spinner,
			Spitter,
			Camera,
			Camera,
			Slider,
			Spitter,
			Skull,
			RedGumdrop,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			InvalidOverhead,
			Item,
			OverheadP,
			OverheadP4,
			OverheadGun,
			OverheadGun4,
			OverheadH,
			OverheadH4,
			OverheadHoming,
			OverheadThunder,
			OverheadWarhead,
			GuardedGate,
			Lock,
			Lock,
		};

		#endregion

		#region Helpers

		/// <summary>
		/// Builds a two-row sprite. The top row holds width tiles at x 0, 8, 16 and so on, each
		/// column's tile number 16 above the last. The bottom row, at y 8, repeats them flipped
		/// vertically. Flyer, width 2 from 0xC6, gives 0xC6 and 0xD6 on top and the same two
		/// flipped below. Tile numbers and x positions are cast to byte, so values past 255 wrap.
		/// </summary>
		public static SpriteDef MakeSprite_MirrorV(int width, int tileNumber, BlastSpriteColor color)
		{
			var sprites = new SpriteTile[width * 2];

			for (int x = 0; x < width; x++)
			{
				sprites[x] = new SpriteTile((byte)(tileNumber + x * 16), (byte)(x * 8), 0, Flip.None, (byte)color);
				sprites[x + width] = new SpriteTile((byte)(tileNumber + x * 16), (byte)(x * 8), 8, Flip.VFlip, (byte)color);
			}

			return new SpriteDef(sprites);
		}

		public static SpriteDef MakeSprite(int width, int height, int tileNumber)
		{
			return MakeSprite(width, height, tileNumber, BlastSpriteColor.Gray);
		}

		/// <summary>
		/// Fills frame row by row at index x + y * width, adding 16 to the tile number per column
		/// and 1 per row, then aligns the block by its upper-left corner. Hand, 2 by 3 from 0xCB,
		/// gives rows 0xCB 0xDB, 0xCC 0xDC and 0xCD 0xDD. The byte cast wraps numbers past 0xFF.
		/// </summary>
		public static SpriteDef MakeSprite(int width, int height, int tileNumber, BlastSpriteColor color)
		{
			var frame = new byte[width * height];
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					frame[x + y * width] = (byte)(tileNumber + x * 16 + y);
				}
			}

			return SpriteDef.FromSquareLayoutAligned(width, (int)color, SpriteAlign.UpperLeft, frame);
		}

		/// <summary>
		/// Same fill as the overload above, with offsetX and offsetY passed on to SpriteDef. RobotA
		/// and RobotB use -8 on x.
		/// </summary>
		public static SpriteDef MakeSprite(int width, int height, int tileNumber, BlastSpriteColor color, int offsetX, int offsetY)
		{
			var frame = new byte[width * height];
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					frame[x + y * width] = (byte)(tileNumber + x * 16 + y);
				}
			}

			return SpriteDef.FromSquareLayoutAligned(width, (int)color, SpriteAlign.UpperLeft, frame, offsetX, offsetY);
		}

		#endregion
	}
}
