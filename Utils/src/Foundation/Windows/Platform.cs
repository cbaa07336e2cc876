/*
 * Platform holds the single IPlatform that supplies every control handler and the message dialogs.
 * Instance must be assigned before any control is built or any helper here is called, otherwise
 * these calls dereference null.
 */
namespace Foundation.Windows
{
    public static class Platform
    {
        public static IPlatform Instance;

        public static void ShowInformation(string text)
        {
            Instance.ShowInformation(text);
        }
        public static void ShowInformation(string text, string caption)
        {
            Instance.ShowInformation(text, caption);
        }
        public static bool YesNo(string message)
        {
            return Instance.YesNo(message);
        }
        public static bool YesNo(string message, string caption)
        {
            return Instance.YesNo(message, caption);
        }

        public interface IPlatform
        {
            /// <summary>
            /// Called by each control constructor with that control's handler interface type; the
            /// class constraint admits interface types.
            /// </summary>
            T CreateHandler<T>() where T : class;
            void ShowInformation(string text);
            void ShowInformation(string text, string caption);
            bool YesNo(string message);
            bool YesNo(string message, string caption);
        }
    }
}
