// The PriroVik service replacement: the few messages it answers with, in the language the app asks in.
using MobileLanguages;

namespace PriroVikService
{
    /// <summary>Turkish when the app asks in Turkish, English otherwise (the app shows Message as it comes).</summary>
    public static class Messages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string UsernamePasswordIncorrect(Languages l) => Pick(l, "Kullanıcı adı veya şifre hatalı.", "Username or password is incorrect");
        public static string UserNotAuthorizedForCompany(Languages l) => Pick(l, "Kullanıcı seçili firmada yetkili değil.", "User is not authorized in the selected company");
        public static string CompanyNotFound(Languages l) => Pick(l, "Firma bulunamadı.", "Company not found");
        public static string DeviceNotRegistered(Languages l) => Pick(l, "Cihazınız sistemde kayıtlı değil.", "Your device is not registered in the system");
        public static string DeviceNotApproved(Languages l) => Pick(l, "Cihaz onaylı değil: bu serviste lisans kaydı yok.", "The device is not approved: this service holds no licence record");
        public static string UnapprovedDeviceNotFound(Languages l) => Pick(l, "Onay bekleyen cihaz bulunamadı.", "No device waiting for approval");
        public static string ModuleNotFound(Languages l, string names) => Pick(l, "Aktarılacak modül bulunamadı: ", "No such module to transfer: ") + names;
        public static string BadRequest(Languages l) => Pick(l, "Geçersiz istek.", "Invalid request");
        public static string UnknownMethod(string method) => "Unknown service method: " + method;
    }
}
