/*
 * Checks a Xamarin.Essentials permission and asks the user for it only when it is not already
 * granted, returning the resulting status.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Helper
{
    public class CheckPermission
    {
        public static async Task<PermissionStatus> Check<T>(T permission) where T : Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
            {
                // The returned status can still be something other than Granted if the user
                // refuses.
                status = await permission.RequestAsync();
            }

            return status;
        }
    }
}
