/*
 * Lets any object create a FieldProperty over one of its own members by name.
 */
using System.Windows.Forms;

namespace Utils.Data {
	public static class Extensions {
		public static FieldProperty<T> CreateProperty<T> (this object item, string fieldName) {
			return FieldProperty<T>.Create (item, fieldName);
		}
	}
}
