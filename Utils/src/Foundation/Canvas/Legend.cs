/*
 * Keeps one shared list of legend entries and draws it as a titled column running down from a
 * start point. Entries are looked up by their text, so adding the same text again updates the
 * existing entry instead of adding another. Coded entries get the next code from a running count
 * of coded entries. Entries added without a code are drawn as text only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Foundation.Canvas
{
    public class Legend
    {
        /// <summary>
        /// Shared instance; all callers add to and clear the same list.
        /// </summary>
        public static readonly Legend Instance = new Legend();
        private const string LegendTitle = "Legend";

        public void AddItem(Image image, string text, int count)
        {
            var legendItem = CreateItem(text, true);
            legendItem.Image = image;
            // Counts accumulate across calls with the same text and fill the {0} placeholder in
            // Description.
            legendItem.Count += count;
        }

        public string AddItem(string text, bool visible = true)
        {
            return CreateItem(text, visible).Code;
        }

        public void AddItemWithoutCode(string text)
        {
            // An existing entry with this text is left as it is, including its code and
            // visibility.
            if (IsExist(text))
            {
                return;
            }

            var legendItem = new LegendItem
            {
                Code = "", 
                Text = text, 
                Visible = true
            };
            _items.Add(legendItem);
        }

        public void Clear()
        {
            _items.Clear();
            Initialize();
        }

        public void Draw(IGraphics2D drawer, float x, float y)
        {
            if (!IsVisible())
            {
                return;
            }

            y += DrawTitle(drawer, x, y);

            #region Draw List
            // Each item drawer returns a negative step, so y moves down the surface one entry at a
            // time; hidden entries return 0 and take no space.
            foreach (LegendItem item in _items)
            {
                y += DrawItem(drawer, item, x, y);
            }
            #endregion
        }

        public bool IsExist(string text)
        {
            return GetItem(text) != null;
        }

        public bool IsVisible()
        {
            foreach (var item in _items)
            {
                if (item.Visible)
                {
                    return true;
                }
            }
            return false;
        }

        LegendItem GetItem(string text)
        {
            foreach (LegendItem item in _items)
            {
                if (item.Text == text)
                {
                    return item;
                }
            }

            return null;
        }

        private void Initialize()
        {
            _items.Clear();
        }

        LegendItem CreateItem(string text, bool visible)
        {
            if (!IsExist(text))
            {
                LegendItem legendItem = new LegendItem { Code = GetNextLetter(), Text = text };
                _items.Add(legendItem);
                legendItem.Visible = visible;
                return legendItem;

            }

            // Reached only when the text already exists; the existing entry keeps its code but its
            // visibility is overwritten by this call.
            var result = _items.FirstOrDefault(x => x.Text == text);
            if (result == null)
            {
                return null;
            }

            result.Visible = visible;
            return result;
        }

        private static float DrawItem(IGraphics2D drawer, LegendItem item, float x, float y)
        {
            SizeF textSize = drawer.GetTextSize("A");

            if (!item.Visible)
            {
                return 0;
            }

            bool doDrawCode = !string.IsNullOrEmpty(item.Code);

            if (item.Image != null)
            {
                // The picture spans two character widths and two heights, starting one width left
                // of x and one and a half heights above y, and replaces the code.
                PointF p = new PointF(x - textSize.Width, y - (textSize.Height*1.5f));
                var size = new SizeF(textSize.Width*2, textSize.Height*2);

                drawer.DrawPicture(item.Image, p.X, p.Y, size.Width, size.Height);
            }
            else if (doDrawCode)
            {
                drawer.DrawText(x, y, item.Code, true, TextAlign.Left, TextAlign.Top);
            }


            float descX = x + (textSize.Width * 2);
            drawer.DrawText(descX, y, item.Description(), true, TextAlign.Left, TextAlign.Top);

            // The step grows with the description's line count: with a character height of 2 and
            // one line it is -(2 × 1.75) = -3.5.
            return -(textSize.Height * ( StringService.GetLineCount(item.Description()) + 0.75f));
        }

        private static float DrawTitle(IGraphics2D drawer, float x, float y)
        {
            string description = Globalization.GetDocumentText(LegendTitle);

            drawer.Save();
            drawer.TextHeight = 6.5f;
            drawer.DrawText(x, y, description, true, TextAlign.Left, TextAlign.Bottom);
            drawer.DrawLine(x, y, x + drawer.GetTextSize(description).Width, y);
            drawer.DrawLine(x, y + 1, x + drawer.GetTextSize(description).Width, y + 1);
            drawer.Restore();
            // Fixed step for the title block, independent of the text height set above.
            return -7.5f;
        }

        string GetNextLetter()
        {
            // Uncoded entries are not counted, so they never use up a code; with two coded entries
            // the offset from the code of "A" is 2.
            int count = _items.Count(x => !string.IsNullOrEmpty(x.Code));
            return GenericService.CharToString(GenericService.StringToAscii("A") + count);
        }

        private readonly GenericCollection<LegendItem> _items = new GenericCollection<LegendItem>();
    }

    public class LegendItem
    {
        public string Code;
        public string Text;
        public bool Visible;
        public int Count;
        public Image Image;

        public string Description()
        {
            // Text is used as a format string with {0} replaced by Count, so braces in Text that
            // are not valid placeholders make string.Format throw a FormatException.
            return string.Format(Text, Count);
        }
    }
}
