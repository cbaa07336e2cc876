/*
 * Keeps one process-wide list of messages of four types and drops any message whose title is
 * already present. The Add helpers set the type and whether the message pops up. The query methods
 * filter the list for popups, printing or a given type, and Clear empties it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utils.Core {
    public class MessageManager {
        /// <summary>
        /// Single shared instance; the private constructor stops other code from creating more.
        /// </summary>
        public static MessageManager Instance = new MessageManager();

        /// <summary>
        /// Keeps insertion order, and titles are unique within it.
        /// </summary>
        private readonly List<MoDraw.Message> Messages = new List<MoDraw.Message>();

        private MessageManager() {
        }

        /// <summary>
        /// The duplicate check is by title only, so a second message with the same title but
        /// another type or popup flag is dropped and the first one stands.
        /// </summary>
        public void Add( MoDraw.Message message ) {
            if ( HasMessage( message.Title ) ) {
                return;
            }

            Messages.Add( message );
        }

        public void AddError( string text ) {
            Add( new MoDraw.Message( MoDraw.Message.TypeEnum.Error , text ) );
        }

        public void AddError( string text, bool popup ) {
            var message = new MoDraw.Message( MoDraw.Message.TypeEnum.Error, text );
            message.Popup = popup;
            Add( message );
        }

        public void AddWarning(string text, bool popup) {
            var message = new MoDraw.Message(MoDraw.Message.TypeEnum.Warning, text);
            message.Popup = popup;
            Add(message);
        }

        /// <summary>
        /// Important messages pop up; AddImportantWithoutPopup adds one without setting Popup.
        /// </summary>
        public void AddImportant( string text ) {
            var message = new MoDraw.Message( MoDraw.Message.TypeEnum.Important, text );
            message.Popup = true;
            Add( message );
        }

        public void AddImportantWithoutPopup(string text) {
            var message = new MoDraw.Message(MoDraw.Message.TypeEnum.Important, text);
            Add(message);
        }

        public void AddNote( string text ) {
            Add( new MoDraw.Message( MoDraw.Message.TypeEnum.Note, text ) );
        }
        public void AddNoteNotPrintable(string text) {
            // Passes false as a third constructor argument, where the other helpers use the
            // two-argument constructor.
            Add(new MoDraw.Message(MoDraw.Message.TypeEnum.Note, text, false));
        }

        public void AddWarning( string text ) {
            Add( new MoDraw.Message( MoDraw.Message.TypeEnum.Warning, text ) );
        }

        public void Clear() {
            Messages.Clear();
        }

        /// <summary>
        /// Returns the live list, not a copy: callers see later additions and Clear, and any
        /// changes they make affect the manager.
        /// </summary>
        public List<MoDraw.Message> GetMessages() {
            return Messages;
        }

        /// <summary>
        /// Filtered lazily, so the result reflects the list when enumerated; adding messages while
        /// enumerating throws InvalidOperationException.
        /// </summary>
        public IEnumerable<MoDraw.Message> GetPopupMessages() {
            return Messages.Where( x => x.Popup );
        }
        public IEnumerable<MoDraw.Message> GetPrintingMessages() {
            return Messages.Where(x => x.Printing);
        }

        public bool HasError() {
            return HasType(MoDraw.Message.TypeEnum.Error);
        }

        /// <summary>
        /// Linear scan with an exact, case-sensitive title comparison.
        /// </summary>
        public bool HasMessage( string text ) {
            foreach ( var message in Messages ) {
                if ( message.Title == text ) {
                    return true;
                }
            }

            return false;
        }

        public bool HasType( MoDraw.Message.TypeEnum type ) {
            foreach ( var message in Messages ) {
                if ( message.Type == type ) {
                    return true;
                }
            }

            return false;
        }
    }
}
