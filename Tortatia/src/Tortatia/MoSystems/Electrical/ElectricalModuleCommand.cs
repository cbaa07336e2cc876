/*
 * Splits a system's rows into electrical modules. It walks the rows in order and starts a new
 * module whenever the current one refuses a row. GetModulesCount runs the same split after reading
 * the master-side option.
 */
using Tortatia.Products.Shared;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalModuleCommand
    {
        public static GenericCollection<ElectricalModuleDescription> GetElectricalModules(BaseSystem System, bool isMasterLeft)
        {
            GenericCollection<ElectricalModuleDescription> result = new GenericCollection<ElectricalModuleDescription>();
            ElectricalModuleDescription module = new ElectricalModuleDescription();
            // Rows come from the ALL filter, and their order decides which rows end up grouped
            // together.
            GenericCollection<Row> rows = System.ManagerRows.GetRows(Tortatia.Products.Shared.RowFilterEnum.ALL);
            if (!isMasterLeft)
            {
                rows.Reverse();
            }
            foreach(Row row in rows)
            {
                if (module.CanAdd(row))
                {
                    module.Rows.Add(row);
                    continue;
                }
                // A refused row is still appended to the module it closes, and it is then placed
                // first in the new module, so neighbouring modules share that boundary row.
                module.Rows.Add(row);
                result.Add(module);
                module = new ElectricalModuleDescription();
                module.Rows.Add(row);
            }
            // The last open module is kept only if it has mobiles, so a trailing module with none
            // is dropped.
            if (module.GetMobiles().Count > 0)
            {
                result.Add(module);
            }
            return result;
        }

        public static int GetModulesCount(BaseSystem system)
        {
            ElectricalOptionsEx electricalOptions = ElectricalOptionsCommand.GetElectricalOptions(system);
            GenericCollection<ElectricalModuleDescription> modules = ElectricalModuleCommand.GetElectricalModules(system, electricalOptions.MasterLeft);
            return modules.Count;
        }
    }
}
