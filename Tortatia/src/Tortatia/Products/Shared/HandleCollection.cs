/*
 * Maps stored handle codes to handle objects, with one shared static instance per type and several
 * codes aliasing the same instance. Create fills the lookup table on first use and returns the
 * matching instance, or Black Prow for an unknown or null code. It then stamps the given Handle
 * onto that instance; because the instance is shared, every holder sees that Handle until the next
 * Create call overwrites it.
 */
using System.Collections.Generic;
using Tortatia.MoSystems.Core;

namespace Tortatia.Products.Shared
{
    public class HandleCollection
    {
        public static HandleAbstract TelletraElectrical = new HandleTelletraElectrical();
        public static HandleAbstract BlackProw = new HandleBlackProw();
        public static HandleAbstract ShortBlackProw = new HandleShortBlackProw();
        public static HandleAbstract SafeAisle = new SafeAisleHandleAbstract();
        public static HandleAbstract SafeCrank = new HandleSafeCrank();
        public static HandleAbstract ShortSafeCrank = new HandleShortSafeCrank();
        public static HandleAbstract None = new HandleNone();

        protected static Dictionary<string, HandleAbstract> Handles = new Dictionary<string, HandleAbstract>();
        protected static bool Initialized;

        public static HandleAbstract Create(string name, Handle handle)
        {
            Initialize();
            // ContainsKey throws on a null name, so a null name is treated as unknown.
            var handleAbstract = name != null && Handles.ContainsKey(name) ? Handles[name] : BlackProw;
            handleAbstract.Handle = handle;
            return handleAbstract;
        }

        private static void Initialize()
        {
            if (Initialized) return;

            // Aliases: "HMM" resolves to the same Black Prow instance and "HSMM" to Short Black
            // Prow, so two codes can yield one object.
            Handles[HandleBlackProw.Name] = BlackProw;
            Handles["HMM"] = BlackProw;
            Handles["HSBP"] = ShortBlackProw;
            Handles["HSMM"] = ShortBlackProw;
            Handles[HandleTelletraElectrical.Name] = TelletraElectrical;
            Handles["HSA"] = SafeAisle;
            Handles["HSC"] = SafeCrank;
            Handles["HSSC"] = ShortSafeCrank;
            Handles[HandleNone.Name] = None;

            Initialized = true;
        }
    }
}
