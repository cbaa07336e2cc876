/*
 * Base for bindable objects that raise PropertyChanged on request rather than from setters.
 * NotifyAll raises it once for every public property found by reflection, and NotifyProperties
 * only for the names given.
 */
using System.ComponentModel;
using System.Linq;

namespace Foundation
{
    public class NotifyObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyAll()
        {
            foreach (var property in this.GetType().GetProperties().Select(x => x.Name))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
            }
        }

        public void NotifyProperties(params string[] propertyNames)
        {
            foreach (var property in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
