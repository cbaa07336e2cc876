/*
 * Toolbar item that revalidates the project every two seconds and shows how many error and warning
 * messages exist, with a valid or invalid icon. Clicking it toggles the messages panel. A single
 * shared Instance is created with the class, and creating it starts the polling loop.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Utils.Core;
using Foundation.Windows;

namespace Tortatia.MoDraw.Menus
{
    public class FileValidateCommand : MenuCommand
    {
        public static FileValidateCommand Instance = new FileValidateCommand();

        private FileValidateCommand()
        {
            SetIcon(MoDrawResources.valid);
            SetInfo(0);

            // The loop runs on a thread-pool task and never ends. Each pass hands Validate to
            // UIService.InvokeMain rather than calling it from the pool thread.
            Task.Run(WatchProject);
        }

        private async Task WatchProject()
        {
            while (true)
            {
                await Task.Delay(2000);

                UIService.InvokeMain(() =>
                {
                    MoDrawMain.Instance.Project.Validate();
                });
            }
        }

        public override void UpdateUI()
        {
            base.UpdateUI();

            // Only Error and Warning messages count; for example, two errors and one warning show
            // "3 issues" with the invalid icon.
            int count = MessageManager.Instance.GetMessages().Count(x => (x.Type == global::MoDraw.Message.TypeEnum.Error) || (x.Type == global::MoDraw.Message.TypeEnum.Warning));

            SetInfo(count);
        }

        private void SetInfo(int errorCount)
        {
            Bitmap image = (errorCount == 0) ? MoDrawResources.valid : MoDrawResources.invalid;
            string text = $"{errorCount} issues";

            SetIcon(image, true);
            SetTitleAll(text);
            SetToolTip(text);
        }

        protected override void OnAction()
        {
            var main = MoDrawMain.Instance.FormMain;
            // When there is no main form, visibility counts as false and nothing is toggled.
            var visible = (main?.GetMessagesVisibility() ?? false);

            main?.SetMessagesVisibility(!visible);
        }
    }
}
