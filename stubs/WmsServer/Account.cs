// Stands in for the WMS server the client talks to: business groups, users and login, the forms
// list, the UI captions and the update settings (K1-K6 of server-api.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace WmsServer
{
    public partial class Server
    {
        /// <summary>The business group of the last successful login; GetAllForms answers its list.</summary>
        private string loggedInGroup;

        [Route("api/Account/GetAllBusinessgroups")]
        private object GetAllBusinessgroups(Call call)
        {
            return X("ArrayOfBusinessgroup", Data.BusinessGroups.Select(g => X("Businessgroup", X("Id", g.Id), X("Name", g.Name))));
        }

        [Route("api/Account/GetUsers")]
        private object GetUsers(Call call)
        {
            var group = Data.BusinessGroups.FirstOrDefault(g => g.Id == call.Query("businessgroupId"));
            var users = group == null ? new List<User>() : group.Users;
            return X("ArrayOfUser", users.Select(u => X("User", X("Id", u.Id), X("Name", u.Name))));
        }

        /// <summary>
        /// Positional: [0] ConfirmQtyScan, [1] DefaultShelf, [2] true = logged in. The password comes
        /// in the form body, "password=...".
        /// </summary>
        [Route("api/Master/Login")]
        private object Login(Call call)
        {
            var group = Data.BusinessGroups.FirstOrDefault(g => g.Id == call.Query("businessgroup"));
            var user = group == null ? null : group.Users.FirstOrDefault(u => u.Id == call.Query("userId"));
            bool valid = user != null && user.Password == System.Web.HttpUtility.ParseQueryString(call.Text)["password"];
            if (valid)
            {
                loggedInGroup = group.Id;
            }
            return X("LoginResult",
                X("ConfirmQtyScan", valid ? user.ConfirmQtyScan : 0),
                X("DefaultShelf", group == null ? "DefaultShelf" : group.DefaultShelf),
                X("IsValid", valid));
        }

        /// <summary>Entries "Caption^FormClass^Id^IsCustom" of the logged-in group (before a login: the first group).</summary>
        [Route("api/Master/GetAllForms")]
        private object GetAllForms(Call call)
        {
            List<FormEntry> forms;
            string group = loggedInGroup ?? Data.BusinessGroups.Select(g => g.Id).FirstOrDefault();
            if (group == null || !Data.Forms.TryGetValue(group, out forms))
            {
                forms = new List<FormEntry>();
            }
            return X("ArrayOfString", forms.Select(f => X("string", string.Join("^", f.Caption, f.FormClass, f.Id, f.IsCustom))));
        }

        [Route("api/Account/GetAllResources")]
        private object GetAllResources(Call call)
        {
            List<Resource> list;
            string language = call.Body<ResourceRequest>().LanguageCode ?? "";
            return new Json(Data.Resources.TryGetValue(language, out list) ? list : new List<Resource>());
        }

        /// <summary>Positional, no declaration: address, folder, access, optional, password, user.</summary>
        [Route("api/Updater/HaveUpdate")]
        private object HaveUpdate(Call call)
        {
            var u = Data.Update;
            Version client;
            bool older = !Version.TryParse(call.Query("version"), out client) || client < new Version(u.Version);
            return X("Update", X("FtpAddress", u.FtpAddress), X("FtpFolder", u.FtpFolder), X("UpdateAccess", older ? u.UpdateAccess : 0),
                X("IsOptional", u.IsOptional), X("FtpPassword", u.FtpPassword), X("FtpUser", u.FtpUser));
        }

        private class ResourceRequest
        {
            public string LanguageCode;
        }
    }
}
