/*
 * Binds a Carriage to a decorator so that subclasses can reach it through Carriage().
 * CreateDecorator sets the field on the instance it is given and returns that same instance.
 * Callers therefore construct the decorator first and then bind it with CreateDecorator.
 */
using Utils.Core;
using Utils.Data;
using Utils.Windows;
namespace Tortatia.Products.Shared
{
    /// <summary>
    ///   Defines the functionalities that add information to a generic
    ///   <see cref = "Carriage" />.
    /// </summary>
    public class CarriageDecorator
    {
        //*******************************************************************
        //Attributs
        //*******************************************************************
        protected Carriage anObject;
        //*******************************************************************
        //Méthodes
        //*******************************************************************
        public static CarriageDecorator CreateDecorator(
            CarriageDecorator Decorator, Carriage anObject)
        {
            Decorator.anObject = anObject;
            return Decorator;
        }
        /// <summary>
        /// Returns the carriage bound by CreateDecorator, or the field's default null if neither
        /// CreateDecorator nor a subclass has set it.
        /// </summary>
        protected Carriage Carriage()
        {
            return anObject;
        }
    }
}
