/*
 * Base for editors that supply a control; by default CreateControl returns null, which the table
 * Add helpers skip.
 */
namespace Foundation.Windows
{
    public class View
    {
        public virtual Control CreateControl()
        {
            return null;
        }
    }
}
