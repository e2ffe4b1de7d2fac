/*
 * Clamps an integer into a range held in three public fields. GetFClamp0255 overwrites all three
 * fields and returns the value bounded to 0..255, so -5 gives 0 and 300 gives 255.
 */
namespace EasyDigitalPhotoEditor.EffectFactories
{
  using System;

  class FClamp
  {
    public int t;
    public int tLow;
    public int tHigh;
    public FClamp(int t_, int tLow_, int tHigh_ )
    {
      t = t_;
      tLow = tLow_;
      tHigh = tHigh_;
    }
    public FClamp()
    {
      t = 0;
      tLow = 0;
      tHigh = 0;
    }
    public int init()
    {
      return Math.Max(tLow, Math.Min(tHigh, t));
    }
    public int GetFClamp0255(int n)
    {
      t = n;
      tLow = 0;
      tHigh = 255;
      return init();
    }

  }
}
