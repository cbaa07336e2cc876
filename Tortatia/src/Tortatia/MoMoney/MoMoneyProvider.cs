/*
 * Exposes a fixed Default and a replaceable static Instance, which start as two separate
 * ServerMoMoneyProvider objects.
 */
using Foundation;

namespace Tortatia.MoMoney {
    public abstract class MoMoneyProvider {
        protected MoMoneyProvider() {
        }

        public static readonly IMoMoneyProvider Default = new ServerMoMoneyProvider();

        public static IMoMoneyProvider Instance = new ServerMoMoneyProvider();
    }
}
