/*
 * Orders materials by their Product string using string.CompareTo, for sorting material lists by
 * product code.
 */
using System;
using System.Collections.Generic;



using Tortatia.MoDesigner.WinForms;
using Utils.Serializer;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.MoMoney
{
	class MaterialNameComparer : System.Collections.Generic.Comparer<Material>
	{
		public override int Compare(Material x, Material y)
		{
			return x.Product.CompareTo(y.Product);
		}
	}
}
