/*
 * BlastScreenRenderer is a NameTableRenderer that draws into the given bitmap from a new
 * SmallExtendedNameTable of ComboData, and ComboData only wraps a set of combo attribute flags.
 */
using System.Drawing;
using Evrelor.Blast;
using Evrelor.Nes;

namespace Evrelor.Nes
{
    class BlastScreenRenderer : NameTableRenderer
    {
        public BlastScreenRenderer(Bitmap target)
            : base(CreateNameTable(), target, null)
        { }

        static SmallNameTable CreateNameTable()
        {
            return new SmallExtendedNameTable<ComboData>();
        }
    }

    public struct ComboData
    {
        public ComboAttributes.ComboAttributeFlags physics;

        public ComboData(ComboAttributes.ComboAttributeFlags physics)
        {
            this.physics = physics;
        }
    }
}
