/*
 * Builds the material codes for a Telletra panel from its carriage, keyboard, size, lock and wood
 * settings. BuildMaterials always returns the plain panel first. When HasWood is set, it adds a
 * wood panel and six of a fixed product code.
 */
using Foundation;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortatia.MoMoney.Products.Telletra
{
    public class NewPanel
    {
        public string Carriage;
        public bool HasWood;
        public float Height;
        public string KeyBoard;
        public string Kind;
        public string Lock;
        public float Width;
        public string Wood;
        public string WoodKind;
        public const string PanelPlain = "PL";
        public const string PanelAssembled = "A";
        public const string PanelWood = "W";
        public const string PanelLaminated = "L";

        public NewMaterial[] BuildMaterials()
        {
            var list = new List<NewMaterial>();
            list.Add(PlainPanel());
            if (HasWood)
            {
                list.Add(WoodPanel());
                list.Add(new NewMaterial(6, "D18.053.305"));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Code layout: MP, Carriage, KeyBoard, PL, width, ".", height, then W only when HasWood is
        /// set, then Lock; the W matches the wood panel that BuildMaterials adds in that case.
        /// </summary>
        private NewMaterial PlainPanel()
        {
            var buffer = new StringBuilder();
            buffer.Append("MP");
            buffer.Append(Carriage);
            buffer.Append(KeyBoard);
            buffer.Append(PanelPlain);
            buffer.Append(Measure.Format8th(Width));
            buffer.Append(".");
            buffer.Append(Measure.Format8th("{0:000}{1:0}", Height));
            if (HasWood)
                buffer.Append("W");
            buffer.Append(Lock);
            return new NewMaterial(1, buffer.ToString());
        }

        /// <summary>
        /// Same layout as the plain panel, with W followed by WoodKind in place of PL and no
        /// trailing W flag.
        /// </summary>
        private NewMaterial WoodPanel()
        {
            var buffer = new StringBuilder();
            buffer.Append("MP");
            buffer.Append(Carriage);
            buffer.Append(KeyBoard);
            buffer.Append(PanelWood);
            buffer.Append(WoodKind);
            buffer.Append(Measure.Format8th(Width));
            buffer.Append(".");
            buffer.Append(Measure.Format8th("{0:000}{1:0}", Height));
            buffer.Append(Lock);
            return new NewMaterial(1, buffer.ToString());
        }
    }
}
