using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class ConditionalOperation : IOperation
    {
        public ConditionalOperation(string condition, params IOperation[] operations)
        {
            Condition = condition;
            Operations = operations.ToList();
        }

        public string Condition { get; set; }

        public List<IOperation> Operations { get; }

        /// <summary>
        /// A condition that fails to evaluate gives false, so its operations are skipped.
        /// </summary>
        public void Action()
        {
            var condition = EngineContext.Current.Evaluate<bool>(Condition);
            if (!condition)
            {
                return;
            }

            foreach (var operation in Operations)
            {
                operation.Action();
            }
        }
    }
}
