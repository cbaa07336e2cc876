/*
 * Serializable collection of label strings; all behaviour comes from GenericCollection<string>.
 */
using System;


using Serilog;

using Tortatia.MoDesigner.WinForms;
using Utils.Serializer;
using Utils.Core;
using Tortatia.MoMoney.Products;

namespace Tortatia.MoMoney
{
	[Serializable]
	public class Labels : GenericCollection<string>
	{
		public Labels()
		{
		}
	}
}
