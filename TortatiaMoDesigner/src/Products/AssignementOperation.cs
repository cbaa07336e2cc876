using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class AssignementOperation : IOperation
    {
        public AssignementOperation(string name, string value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The value is evaluated as a script expression, not stored as a literal string.
        /// </summary>
        public void Action()
        {
            EngineContext.Current.SetVariable(Name, Value);
        }
    }
}
