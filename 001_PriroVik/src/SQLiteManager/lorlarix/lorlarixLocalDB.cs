/*
 * Reads login and configuration data from a local SQLite file, lorlarix.db3, under the company
 * database path, through one connection guarded by a per-instance lock. UserInfo drives login: it
 * checks the device licence, looks up the user, adjusts a few user fields, enforces working hours
 * when the user requires it, then attaches general settings and authorization. Several records
 * keep their full object as XML in a binary column, so readers fetch the row and then deserialize
 * that column through wXML to get the complete object. Most readers return null on any exception
 * instead of throwing.
 */
using PriroVik.EntityMain.Root_VisitEntity.Visit;
using PriroVik.Helper;
using PriroVik.Model;
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.User;


using PriroVik.EntityMain.Printer.Objects;
using PriroVik.Worker.XML;
using MobileLanguages;


namespace PriroVik.SQLiteManager.lorlarix
{
    public class lorlarixLocalDB : WorkerBase
    {

        /// <summary>
        /// Stays null if the constructor fails; every method below then reaches a catch and returns
        /// null or a failed result.
        /// </summary>
        private SQLite.SQLiteConnection _sqLiteConnection;

        private object locker = new object();

        public lorlarixLocalDB()
        {
            try
            {
                string _path = "lorlarix.db3";
                _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), _path);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the fully loaded user or null, with Result carrying the reason. Once the licence
        /// and user lookups pass, every later rejection uses the same incorrect-credentials text
        /// with the suffix (Error 5), so working-hours rejections look like a wrong password.
        /// </summary>
        public eUser UserInfo(UserSP Parameters, out eOperationResult<eUser> Result)
        {
            eOperationResult<eDeviceLicence> _deviceResult;
            // The licence is checked before the credentials, so an unregistered device fails with
            // the licence message whatever user name and password are given.
            GetDeviceLicence(Parameters.DeviceCode, out _deviceResult);

            if (!_deviceResult.IsSucceeded)
            {
                Result = new eOperationResult<eUser>(eOperationResultType.Failed, "deviceLicence", _deviceResult.Message);
                return null;
            }
            else
            {
                eOperationResult<eUser> _userResult;
                eUser _userObj = geti2bUser(Parameters, out _userResult);
                if (!_userResult.IsSucceeded)
                {
                    Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", _userResult.Message);
                    return null;
                }
                else
                {
                    // Replaces whatever password the deserialized user holds with the one the
                    // caller supplied.
                    _userObj.SysUser.UserPassword = Parameters.Password;
                    string _prtSection = _userObj.UserDetail.PrinterSection;
                    // An empty, blank or "0" printer section becomes "1"; any other value, such as
                    // "3", is kept.
                    _userObj.UserDetail.PrinterSection = (string.IsNullOrWhiteSpace(_prtSection) || _prtSection == "0") ? "1" : _prtSection;
                    // Falls back to an empty string when sData has no local database info loaded.
                    _userObj.UserDetail.ServerVersion = sData.LocalDb == null ? "" : sData.LocalDb.ServerVersion;



                    // Rejects the login when there is no schedule, no entry for today, today is
                    // marked unavailable, or the current time is outside the day's start and end.
                    if (_userObj.UserDetail.CheckOfWorkingHours)
                    {
                        if (_userObj.UserDetail.WorkTimeList == null)
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Login.lngLogin.UsernamePasswordIncorrect + "(Error 5)");
                            return null;
                        }

                        // DayOfWeek.ToString gives English names such as "Monday", so each
                        // eWorkTime.Day must hold that exact text to match.
                        string _today = DateTime.Now.DayOfWeek.ToString();
                        eWorkTime _workTime = _userObj.UserDetail.WorkTimeList.FirstOrDefault(s => s.Day == _today);

                        if (_workTime == null)
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Login.lngLogin.UsernamePasswordIncorrect + "(Error 5)");
                            return null;
                        }

                        if (!_workTime.IsDayAwaliable)
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Login.lngLogin.UsernamePasswordIncorrect + "(Error 5)");
                            return null;
                        }

                        TimeSpan _current = DateTime.Now.TimeOfDay;
                        // StartTime and EndTime are read as hour:minute:second, so each needs
                        // three colon-separated parts. For example, "08:30:00" to "17:00:00"
                        // admits a login at 12:15 but rejects one at 17:00:01, because both bounds
                        // are inclusive.
                        string[] _st = _workTime.StartTime.Split(':');
                        string[] _end = _workTime.EndTime.Split(':');
                        var _stDateTime = new TimeSpan(Convert.ToInt32(_st[0]), Convert.ToInt32(_st[1]), Convert.ToInt32(_st[2]));
                        var _endDateTime = new TimeSpan(Convert.ToInt32(_end[0]), Convert.ToInt32(_end[1]), Convert.ToInt32(_end[2]));

                        if (!(_current >= _stDateTime && _current <= _endDateTime))
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Login.lngLogin.UsernamePasswordIncorrect + "(Error 5)");
                            return null;
                        }

                    }

                    // The out results of this call and the next both go into _userResult and are
                    // not checked afterwards, so Result reports success even if settings or
                    // authorization come back null.
                    _userObj.GeneralSettings = geti2bGeneralSettings(out _userResult);
                    // The authorization code is taken from the deserialized user, and the matching
                    // authorization record replaces AuthorizationDetail.
                    _userObj.AuthorizationDetail = geti2bAuthorization(_userObj.AuthorizationDetail.AuthCode, out _userResult);
                    Result = new eOperationResult<eUser>(eOperationResultType.Succeeded, "UserInfo", "OK");

                    return _userObj;
                }

            }
        }

        /// <summary>
        /// Returns every Bluetooth design line for one design name and branch, ordered by
        /// OrderNumber, or null on error.
        /// </summary>
        public List<eBluetoothDesign> GetBluetoothDesingDetail(string DesignName, string BranchCode)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eBluetoothDesign>().Where(s => s.DesignName == DesignName && s.BranchCode == BranchCode).OrderBy(z => z.OrderNumber).ToList();

                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the licence whose DeviceIdentifier equals DeviceCode. Get throws when no row
        /// matches, so a missing device normally ends in the catch, which reports the same
        /// not-registered message as the null branch.
        /// </summary>
        public eDeviceLicence GetDeviceLicence(string DeviceCode, out eOperationResult<eDeviceLicence> Result)
        {
            try
            {
                eDeviceLicence _result = null;

                lock (locker)
                {
                    _result = _sqLiteConnection.Get<eDeviceLicence>(s => s.DeviceIdentifier == DeviceCode);
                }

                if (_result != null)
                {
                    Result = new eOperationResult<eDeviceLicence>(eOperationResultType.Succeeded, "", "ok");
                    return _result;
                }
                else
                {
                    Result = new eOperationResult<eDeviceLicence>(eOperationResultType.Failed, "", Language.Login.lngLogin.DeviceNotRegisteredSystem);
                    return null;
                }
            }
            catch (Exception)
            {
                Result = new eOperationResult<eDeviceLicence>(eOperationResultType.Failed, "", Language.Login.lngLogin.DeviceNotRegisteredSystem);
                return null;
            }
        }

        /// <summary>
        /// Returns the first licence row, or null when the table is empty or the read fails.
        /// </summary>
        public eLicenceInfo GetLicence()
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eLicenceInfo>().FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Checks the credentials against eSysUsers, then loads that user's record for the selected
        /// company. msg is set before each stage so the catch reports the stage that was reached:
        /// incorrect credentials during the sys-user lookup, and not authorized for the company
        /// after it.
        /// </summary>
        private eUser geti2bUser(UserSP Parameters, out eOperationResult<eUser> Result)
        {
            string msg = "";

            using (wXML _xmlWorker = new wXML())
            {

                try
                {
                    // Passwords are compared in encrypted form, so a row matches only if its
                    // UserPassword holds sData.Encrypt of the same text.
                    string _pwd = Helper.sData.Encrypt(Parameters.Password);
                    eUser _resultUser = null;

                    lock (locker)
                    {
                        msg = Language.Login.lngLogin.UsernamePasswordIncorrect;

                        // Only active users match. Because Get throws when nothing matches, a
                        // wrong password normally reaches the catch rather than this null check,
                        // and msg still holds the incorrect-credentials text.
                        eSysUsers sysUser = _sqLiteConnection.Get<eSysUsers>(s => s.Code == Parameters.UserName && s.UserPassword == _pwd && s.isActive == true);

                        if (sysUser == null)
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", msg);
                            Result.ReturnData = null;
                            return null;
                        }

                        msg = Language.Login.lngLogin.UserNotAuthorizedForComapny;

						var compUser = _sqLiteConnection.Table<eUser>().ToList();

						// The user needs a row that links their sys-user ID to the chosen
						// company's ID.
						_resultUser = _sqLiteConnection.Get<eUser>(s => s.UserID == sysUser.ID && s.CompanyID == Parameters.Company.ID);

                        if (_resultUser != null)
                        {
                            if (_resultUser.UserContent != null)
                            {
                                // When UserContent is present, the full user object is rebuilt
                                // from its XML and replaces the row; otherwise the bare row is
                                // returned.
                                _resultUser = _xmlWorker.DeSerialize<eUser>(_xmlWorker.ConvertFromBinaryData(_resultUser.UserContent));
                            }
                            Result = new eOperationResult<eUser>(eOperationResultType.Succeeded, "", "ok");
                            Result.ReturnData = _resultUser;
                        }
                        else
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", msg);
                            Result.ReturnData = null;
                            return null;
                        }
                        return _resultUser;
                    }
                }
                catch (Exception)
                {

                    Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", msg);
                    return null;
                }
            }
        }

        /// <summary>
        /// Fetches the authorization row by code and returns the object deserialized from its
        /// AuthContent. A row without content, a missing row or any error gives null with the
        /// not-found message.
        /// </summary>
        public eAuthorization geti2bAuthorization(string AuthCode, out eOperationResult<eUser> Result)
        {
            using (wXML _xmlWorker = new wXML())
            {

                try
                {

                    eAuthorization _authObj = null;

                    lock (locker)
                    {
						_authObj = _sqLiteConnection.Get<eAuthorization>(s => s.AuthCode == AuthCode);

						if (_authObj.AuthContent != null)
                        {
                            _authObj = _xmlWorker.DeSerialize<eAuthorization>(_xmlWorker.ConvertFromBinaryData(_authObj.AuthContent));
                            Result = new eOperationResult<eUser>(eOperationResultType.Succeeded, "", "ok");
                            return _authObj;
                        }
                        else
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Common.lngCommon.UserAuthorizeNotFound);
                            return null;
                        }
                    }
                }
                catch (Exception)
                {
                    Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Common.lngCommon.UserAuthorizeNotFound);
                    return null;
                }
            }
        }

        /// <summary>
        /// Uses only the first general-settings row, whose Content must hold the settings XML;
        /// otherwise the result is null with the not-found message. An empty table also ends in the
        /// catch with that message.
        /// </summary>
        public eGeneralSettings geti2bGeneralSettings(out eOperationResult<eUser> Result)
        {
            using (wXML _xmlWorker = new wXML())
            {

                try
                {
                    eGeneralSettings _ret = null;

                    lock (locker)
                    {
						_ret = _sqLiteConnection.Table<eGeneralSettings>().FirstOrDefault();

						if (_ret.Content != null)
                        {
                            _ret = _xmlWorker.DeSerialize<eGeneralSettings>(_xmlWorker.ConvertFromBinaryData(_ret.Content));
                            Result = new eOperationResult<eUser>(eOperationResultType.Succeeded, "", "ok");
                            return _ret;
                        }
                        else
                        {
                            Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Common.lngCommon.GeneralSettingsNotFound);
                            return null;
                        }
                    }
                }
                catch (Exception)
                {
                    Result = new eOperationResult<eUser>(eOperationResultType.Failed, "", Language.Common.lngCommon.GeneralSettingsNotFound);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns all company rows, or null on error.
        /// </summary>
        public List<eCompanyInfo> geti2bMobileCompany()
        {
            try
            {
                lock (locker)
                {
                    List<eCompanyInfo> _mobilecompany = _sqLiteConnection.Table<eCompanyInfo>().ToList();
                    if (_mobilecompany != null)
                    {
						var value = _mobilecompany.Count;
					}
					return _mobilecompany;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


		/// <summary>
		/// Returns every system user row, unfiltered, or null if the read fails.
		/// </summary>
		public List<eSysUsers> GetSysUsers()
		{
			try
			{
				lock (locker)
				{
					return _sqLiteConnection.Table<eSysUsers>().ToList();
				}
			}
			catch (Exception)
			{
				return null;
			}
		}


		/// <summary>
		/// Printers are filtered by WhCode, which callers pass as a section code.
		/// </summary>
		public List<ePrinter> geti2bPrinters(string SectionCode)
        {
            try
            {
                lock (locker)
                {
                    List<ePrinter> _printer = _sqLiteConnection.Table<ePrinter>().Where(s => s.WhCode == SectionCode).ToList();

                    return _printer;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same WhCode filter as geti2bPrinters, applied to print designs.
        /// </summary>
        public List<eDesign> geti2bDesigns(string SectionCode)
        {
            try
            {
                lock (locker)
                {
                    List<eDesign> _design = _sqLiteConnection.Table<eDesign>().Where(s => s.WhCode == SectionCode).ToList();

                    return _design;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns one row per design name in the branch by grouping on DesignName and keeping the
        /// first row of each group. For example, three rows of design A and two of design B give
        /// two rows. The grouping runs in memory after the Where query.
        /// </summary>
        public List<eBluetoothDesign> geti2bBluetoothDesigns(string BranchCode)
        {
            try
            {
                lock (locker)
                {
                    List<eBluetoothDesign> _design = _sqLiteConnection.Table<eBluetoothDesign>().Where(s => s.BranchCode == BranchCode).GroupBy(test => test.DesignName).Select(grp => grp.First()).ToList();

                    return _design;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deserializes each advanced visit definition from its Content XML and skips rows that
        /// have no content. An empty table gives null rather than an empty list, while a table
        /// whose rows all lack content gives an empty list.
        /// </summary>
        public List<eAdvancedVisitDefinition> GetAdvancedVisitDefinition()
        {
            try
            {
                using (wXML _xmlWorker = new wXML())
                {
                    lock (locker)
                    {
                        eAdvancedVisitDefinition _objTemp;
                        List<eAdvancedVisitDefinition> _retAdvVisitDef = null;
                        List<eAdvancedVisitDefinition> _advVisitDef = _sqLiteConnection.Table<eAdvancedVisitDefinition>().ToList();

						if (_advVisitDef != null && _advVisitDef.Count > 0)
                        {
                            _retAdvVisitDef = new List<eAdvancedVisitDefinition>();

                            for (int i = 0; i < _advVisitDef.Count; i++)
                            {
                                _objTemp = _advVisitDef[i];
                                if (_objTemp.Content != null)
                                {
                                    _objTemp = _xmlWorker.DeSerialize<eAdvancedVisitDefinition>(_xmlWorker.ConvertFromBinaryData(_objTemp.Content));
                                    _retAdvVisitDef.Add(_objTemp);
                                }
                            }
                        }

                        return _retAdvVisitDef;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
