/*
 * Holds a carriage's carriage and row indexes, its Carriage reference (marked ExcludeField) and a
 * lock-key Comment2D.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Data;
using Utils.Serializer;
using Utils.Windows;
namespace Tortatia.Products.Shared
{
    public class CarriageAnnotation
    {
        public int CarriageIndex;
        public int RowIndex;
        [ExcludeField]
        public Carriage Carriage;
        public Comment2D CmtLockKey = new Comment2D();
    }
}
