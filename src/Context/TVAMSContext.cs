/*
 * Holds the signed-in user for the whole process in static fields and gives the current date and
 * time from F1Time. SetCurrentUser must succeed before the user lookups mean anything; until then
 * the user is an empty AppUserDTO and the username is null.
 */
using System;
using TVAMS.Security;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.Context  
{
    public class TVAMSContext
    {
        static string _currentUser;
        static AppUserDTO _user = new AppUserDTO();
        public static AppUserDTO User
        {
            get { return _user; }
            set { _user = value; }
        }
        public static bool SetCurrentUser(Credential credential)
        {
            // If authentication fails, both fields keep their previous values.
            if (SecurityManager.Authenticate(credential))
            {
                _currentUser = credential.Username;
                _user = (AppUserDTO)AppUser.GetUserByUserName(_currentUser);

                return true;
            }
            return false;
        }
        public static string GetCurrentUsername()
        {
            return _currentUser;
        }

        public static DateTime GetNow()
        {
            DateTime dt = F1Time.GetTime().Now;

            return dt;
        }

        public static DateTime GetToday()
        {
            DateTime dt = F1Time.GetTime().Now;

            // Drops the time of day, so 14:35 on a given day becomes midnight of that same day.
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }

        internal static string GetNameOfCurrentUser()
        {
            // Looks the user up again by name instead of reading _user.
            AppUserDTO appUser = (AppUserDTO)AppUser.GetUserByUserName(GetCurrentUsername());
            EmployeeDTO emp = Employee.GetEmployeeByID(appUser.EmployeeID);
            return emp.Name;
        }

    }  
}
