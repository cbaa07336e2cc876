/*
 * Reads and writes the MoMoney sign-in settings (user, password and remember flag) through
 * RegistryService, under the "MoDraw3"/"MoMoney" section. It also derives a machine key from the
 * MAC address.
 */
using Utils.Core;

namespace Tortatia.MoMoney {
    public class MoMoneyRegistryService {
        public static readonly MoMoneyRegistryService Instance = new MoMoneyRegistryService();

        public string GetConnectedUser() {
            return RegistryService.GetSetting("MoDraw3", "MoMoney",
                "User", "");
        }

        public string GetPassword() {
            return RegistryService.GetSetting("MoDraw3", "MoMoney",
                "Password", "");
        }

        public bool GetRememberPassword() {
            // The flag counts as set for any non-empty stored value, and SetPassword writes either
            // "1" or "" for it.
            return !string.IsNullOrEmpty(RegistryService.GetSetting("MoDraw3", "MoMoney",
                "Remember", ""));
        }

        public string GetSecretKey() {
            // The MAC address from NetworkService goes through Encoder.Crypto, and Encoder.Hexa
            // then produces the text form.
            return Encoder.Hexa.Encode(Encoder.Crypto.Encode(NetworkService.GetMACAddress()));
        }

        public void SetConnectedUser(string User) {
            RegistryService.SaveSetting("MoDraw3", "MoMoney",
                "User", User);
        }

        public void SetPassword(string password, bool remember) {
            if (remember) {
                RegistryService.SaveSetting("MoDraw3", "MoMoney",
                    "Remember", "1");
                RegistryService.SaveSetting("MoDraw3", "MoMoney",
                    "Password", password);
            } else {
                // Turning remember off also blanks the stored password, so the password does not
                // outlive the flag.
                RegistryService.SaveSetting("MoDraw3", "MoMoney",
                    "Remember", "");
                RegistryService.SaveSetting("MoDraw3", "MoMoney",
                    "Password", "");
            }
        }
    }
}
