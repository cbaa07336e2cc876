/*
 * Turns message keys into localized text and records them as errors, warnings or important notices
 * in the shared message list. Errors and warnings are tagged with a system name when one is given.
 */
using Foundation;
using MoDraw;
using Utils.Core;

namespace MoDraw {
    public class Validation {
        private readonly string SystemName;

        public Validation() {
        }

        public Validation(string systemName)
            : this() {
            SystemName = systemName;
        }

        public void AddError( string title ) {
            MessageManager.Instance.AddError( GetText( title ) );
        }

        /// <summary>
        /// No system prefix here, unlike errors and warnings.
        /// </summary>
        public void AddImportant(string title) {
            MessageManager.Instance.AddImportant( Globalization.GetText(title) );
        }

        public void AddWarning( string title ) {
            MessageManager.Instance.AddWarning( GetText( title ) );
        }

        /// <summary>
        /// With SystemName "A", the text "Missing post" becomes "[System A] Missing post". Since
        /// duplicates are dropped by title, the prefix keeps equal messages from different systems
        /// apart.
        /// </summary>
        private string GetText( string title ) {
            var text = Globalization.GetText( title );

            if ( string.IsNullOrEmpty( SystemName ) ) {
                return text;
            }
            else {
                return "[System " + SystemName + "] " + text;
            }
        }
    }

}
