/*
 * Keeps a per-login activation key in the registry under the MoDraw "Activations" section, one
 * value per login. Initialize must run first, because Load, Save and Delete all build the value
 * name from MoNetLogin.
 */
using Utils.Core;

namespace Tortatia.MoNet
{
    public class MoNetAccount
    {
        public string ActivationKey;
        public string ComputerId;
        public string MoNetLogin;
        public string MoNetLoginUrl;
        public string Token;

        public void Initialize(string monetLogin)
        {
            MoNetLogin = monetLogin;
            ComputerId = NetworkService.GetUUID();
        }

        /// <summary>
        /// Returns true only when a key exists and is not blank after trimming; a missing value
        /// reads as the empty default and gives false.
        /// </summary>
        public bool Load()
        {
            ActivationKey = RegistryService.GetSetting("MoDraw", "Activations", "Activation:" + MoNetLogin, "");
            ActivationKey = ActivationKey.Trim();
            return !string.IsNullOrEmpty(ActivationKey);
        }
        public void Save()
        {
            RegistryService.SaveSetting("MoDraw", "Activations", "Activation:" + MoNetLogin, ActivationKey);
        }

        public void Delete()
        {
            RegistryService.DeleteSetting("MoDraw", "Activations", "Activation:" + MoNetLogin);
        }
    }
}
