/*
 * Supplies the elevation contexts for a ModulArt system: one context named "Starter", the same
 * whatever the selected flag is.
 */
using System.Collections.Generic;

namespace Tortatia.MoSystems.ModulArt
{
    /// <summary>
    /// Associación entre tipo de sistema y vista
    /// </summary>
    public class ModulArtElevationUtility : Tortatia.Products.Shared.ElevationUtility
    {
        /// <summary>
        /// The cast uses as, so a system of another type reaches the context as null instead of
        /// throwing.
        /// </summary>
        public override List<Products.Shared.ElevationContext> GetAvailableContexts(Products.Shared.CoreSystem system, bool selected = false) 
        {
            return new List<Products.Shared.ElevationContext> 
            { 
                new Tortatia.Products.Shared.ModulArtElevationContext(system as ModulArtSystem, "Starter"),
            };
        }//GetAvailableContexts
    }//ModulArtElevationUtility
}//ns
