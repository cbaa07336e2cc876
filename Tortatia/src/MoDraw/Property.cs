/*
 * Holds a value with a default and an optional override, switched by Custom. It converts
 * implicitly to T, so it can stand where a plain value is expected.
 */
namespace MoDraw {
    public class Property<T> {
        public bool Custom {
            get;
            set;
        }

        public T DefaultValue {
            get;
            set;
        }
        
        public T CustomValue {
            get;
            set;
        }

        public T Value {
            get {
                // When not custom, reading copies DefaultValue into CustomValue, so turning Custom
                // on later starts from the last default read rather than an older override.
                return Custom ? CustomValue : CustomValue = DefaultValue;
            }
            // Writes are dropped unless Custom is true, so set Custom first and then Value.
            set {
                if (Custom) {
                    CustomValue = value;
                }
            }
        }

        public static implicit operator T(Property<T> value) {
            return value.Value;
        }
        
        public void SetDefault(T value) {
            this.DefaultValue = value;
        }
        
    }



}
