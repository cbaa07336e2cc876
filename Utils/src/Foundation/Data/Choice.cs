/*
 * Pairs a value with its display description, one selectable choice of a Data item.
 */
namespace Foundation.Data
{
    public class Choice<T>
    {
        public string Description;
        public T Value;

        public Choice(T value, string description)
        {
            Value = value;
            Description = description;
        }
    }
}
