/*
 * Gives how many tie bars a shelving unit needs from its width, height, whether its frames are
 * welded and its seismic zone. Welded frames use separate tables for zones 0 to 2 and zones 3 to
 * 4, while non-welded frames ignore the zone.
 */
namespace Tortatia.MoSystems.SmartShelf.Parts
{
    public class TieBar
    {
        public const float HEIGHT = 3;

        /// <summary>
        /// Width 24 splits narrow from wide units, and height bands end at 71, 87 and 97 for welded
        /// frames or 96 for non-welded ones. For example, welded, zone 1, width 30 and height 90
        /// gives 1, while non-welded, width 20 and height 96.5 gives 2.
        /// </summary>
        public static int GetCount(float Width, float Height, bool HasWeldedFrames, int SismicZone)
        {
            int Count = 0;
            if (HasWeldedFrames)
            {
                // With welded frames, any zone below 0 or above 4 matches neither branch and
                // returns 0.
                if (SismicZone >= 0 && SismicZone <= 2)
                {
                    if (Width <= 24)
                    {
                        if (Height <= 71)
                            Count = 0;
                        else if (Height <= 87)
                            Count = 0;
                        else if (Height <= 97)
                            Count = 0;
                        else
                            Count = 1;
                    }
                    else
                    {
                        if (Height <= 87)
                            Count = 0;
                        else if (Height <= 97)
                            Count = 1;
                        else
                            Count = 1;
                    }
                }
                else if (SismicZone == 3 || SismicZone == 4)
                {
                    if (Width <= 24)
                    {
                        if (Height <= 71)
                            Count = 0;
                        else if (Height <= 87)
                            Count = 0;
                        else if (Height <= 97)
                            Count = 1;
                        else
                            Count = 1;
                    }
                    else
                    {
                        if (Height <= 71)
                            Count = 0;
                        else if (Height <= 87)
                            Count = 1;
                        else if (Height <= 97)
                            Count = 1;
                        else
                            Count = 1;
                    }
                }
            }
            else
            {
                // Non-welded frames need more bars, up to 2, and wide units need at least 1 at any
                // height.
                if (Width <= 24)
                {
                    if (Height <= 71)
                        Count = 0;
                    else if (Height <= 87)
                        Count = 1;
                    else if (Height <= 96)
                        Count = 1;
                    else
                        Count = 2;
                }
                else
                {
                    if (Height <= 71)
                        Count = 1;
                    else if (Height <= 87)
                        Count = 1;
                    else if (Height <= 96)
                        Count = 2;
                    else
                        Count = 2;
                }
            }
            return Count;
        }
    }
}
