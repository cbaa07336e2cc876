namespace Tortatia.MoDesigner.Products
{
    public class Choice
    {
        public Choice()
        {
        }

        /// <summary>
        /// Wraps the value in double quotes so that, when it is evaluated as a script, it becomes a
        /// string literal.
        /// </summary>
        public Choice(string value, string description) : this()
        {
            Value = $"\"{value}\"";
            Description = description;
        }

        public string Value { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
