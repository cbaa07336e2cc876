/*
 * Classifies a section for full-back panels. GetFullBackSide picks a side from whether the section
 * is front, back or double-face back-to-back, and from its closing side. GetFullBackSectionType
 * and GetFullBackSectionWidth map that side to a type name and a width.
 */
using ProductsNET;
using Tortatia.MoMoney;
using Tortatia.Config;
using Utils.Core;
using Utils.AddIns;
using Foundation.Canvas;
using Tortatia.MoSystems;
using Tortatia.MoDraw;
using Tortatia.MoSystems.Stationary;

namespace Tortatia.Products.Shared
{
    public class FullBack
    {
        /// <summary>
        /// Returns the enum member's name as text, and an empty string for None.
        /// </summary>
        public static string GetFullBackSectionType(Section section, FullBackSideEnum fullbackSide)
        {
            switch (fullbackSide)
            {
                case FullBackSideEnum.Left:
                    return "Left";
                case FullBackSideEnum.Right:
                    return "Right";
                case FullBackSideEnum.Center:
                    return "Center";
                case FullBackSideEnum.Unique:
                    return "Unique";
                case FullBackSideEnum.BackToBack:
                    return "BackToBack";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Width is built from the section height. Left and Right add 0.625, Unique adds it twice,
        /// and Center and BackToBack add nothing. For example, height 36 gives 36.625 for Left and
        /// 37.25 for Unique. None gives 0.
        /// </summary>
        public static float GetFullBackSectionWidth(Section section, FullBackSideEnum fullbackSide)
        {
            switch (fullbackSide)
            {
                case FullBackSideEnum.Left:
                    return section.Height + 0.625f;
                case FullBackSideEnum.Right:
                    return section.Height + 0.625f;
                case FullBackSideEnum.Center:
                    return section.Height;
                case FullBackSideEnum.Unique:
                    return section.Height + 0.625f + 0.625f;
                case FullBackSideEnum.BackToBack:
                    return section.Height;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// The double-face back-to-back case is checked first. A front-only section maps its
        /// closing side directly; a back-only section swaps Left and Right. Neither flag gives
        /// Center, both give Unique. A front-only or back-only section whose closing side is
        /// neither Left nor Right returns None.
        /// </summary>
        public static FullBackSideEnum GetFullBackSide(Section Section)
        {
            if ((Section.IsDoubleFace() && Section.IsBackToBack()))
            {
                return FullBackSideEnum.BackToBack;
            }
            else if (Section.IsFront() && !Section.IsBack())
            {
                switch (Section.ClosingSide.Value)
                {
                    case ClosingSide.Side.Left:
                        return FullBackSideEnum.Left;
                    case ClosingSide.Side.Right:
                        return FullBackSideEnum.Right;
                }
            }
            else if (!Section.IsFront() && Section.IsBack())
            {
                switch (Section.ClosingSide.Value)
                {
                    case ClosingSide.Side.Left:
                        return FullBackSideEnum.Right;
                    case ClosingSide.Side.Right:
                        return FullBackSideEnum.Left;
                }
            }
            else if (!Section.IsFront() && !Section.IsBack())
            {
                return FullBackSideEnum.Center;
            }
            else if (Section.IsFront() && Section.IsBack())
            {
                return FullBackSideEnum.Unique;
            }
            return FullBackSideEnum.None;
        }

        public enum FullBackSideEnum
        {
            None,
            Left,
            Right,
            Center,
            Unique,
            BackToBack,
        }
    }
}
