/*
 * Logs a message through MoDrawSession.LogMethod, with the connected user, current user and
 * project name in front, all tab-separated.
 */
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.Utilities;


namespace Tortatia.MoDraw
{
	public class MoDrawSession2
	{
		// --------------------------------------------- [log method]

		public static void LogMethod(string message)
		{
			var connectedUser = MoClientProxy.Instance.ConnectedUser.User;
			var currentUser = MoClientProxy.Instance.CurrentUser.User;
			MoDrawSession.LogMethod(connectedUser + "\t" + currentUser + "\t" + MoDrawMain.Instance.Project.Name + "\t" + message);
		}
	}
}
