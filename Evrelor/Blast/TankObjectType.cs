/*
 * Gives a name to each one-byte object type code from 0x00 through 0x2C, with no gaps in the
 * numbering.
 */
namespace Evrelor.Blast
{
	/// <summary>
	/// Byte-sized values. The slot order of AllTankSprites follows these numbers up to 0x2C.
	/// </summary>
	public enum TankObjectType : byte
	{
		/// <summary>
		/// Members fall into rows of sixteen codes: 0x00-0x0F, 0x10-0x1F, then 0x20-0x2C.
		/// </summary>
		Caterpillar = 0,
		Bullet_H = 0x01,
		Bullet_V = 0x02,
		Caterpillar_Dropper = 0x03,
		Hulk = 0x04,
		Hopper = 0x05,
		Red_Caterpillar = 0x06,
		Mine = 0x07,
		Ceiling_Turret = 0x08,
		Bomber_Rock = 0x09,
		Space_Ship = 0x0A,
		Bomber = 0x0B,
		Swooping_Sphere = 0x0C,
		Bee = 0x0D,
		Orb = 0x0E,
		Red_Caterpillar_Dropper = 0x0F,

		Shooter = 0x10,
		Kamikaze_Orb = 0x11,
		Hopper_2 = 0x12,
		Red_Flyer = 0x13,
		Flyer = 0x14,
		Hand = 0x15,
		Jelly_Fish = 0x16,
		Scuba_Steve = 0x17,
		Running_Shell = 0x18,
		Submersible = 0x19,
		Crescent_Roller = 0x1A,
		Bomb_Canister = 0x1B,
		Red_Bullet_H = 0x1C,
		Red_Bullet_V = 0x1D,
		/// <summary>
		/// Codes 0x1E and 0x1F still have members, so casting any byte from 0x00 to 0x2C gives a
		/// named value.
		/// </summary>
		Invalid_1e = 0x1E,
		Invalid_1f = 0x1F,

		Wallguard = 0x20,
		P = 0x21,
		P_x_4 = 0x22,
		Gun = 0x23,
		Gun_x_4 = 0x24,
		H = 0x25,
		H_x_4 = 0x26,
		Homing_Missile = 0x27,
		Thunder_Break = 0x28,
		Multi_Warhead = 0x29,
		Guarded_Gate = 0x2A,
		Lock = 0x2B,
		Lock_2 = 0x2C
	}
}
