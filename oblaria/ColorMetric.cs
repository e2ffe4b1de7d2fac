/*
 * Holds one color as R, G and B values alongside l, a and b, all shorts set by the constructor.
 */
namespace oblaria
{
	public class ColorMetric
	{
		public short R = 0;
		public short G = 0;
		public short B = 0;
		public short l = 0;
		public short a = 0;
		public short b = 0;
		public ColorMetric(short r1,short g1,short b1,short l2,short a2,short b2)
		{
			this.R = r1;
			this.G = g1;
			this.B = b1;
			this.l = l2;
			this.a = a2;
			this.b = b2;
		}
	}
}
