// Stand-in for the registration web service, which can't be had here. It listens on localhost at
// the port and paths that src/App.config names (RegistrationUrl, SetupDownLoadUrl), keeps its users
// in memory and answers the calls that the setup makes, in the form that the setup parses. The
// SetupDownLoadUrl path serves the product setup stand-in named by the first argument.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace RegistrationService
{
    public class Program
    {
        private const string Prefix = "http://localhost:8085/";

        private static readonly List<User> Users = new List<User>();
        private static int _lastId = 1000;

        public static void Main(string[] args)
        {
            string setupPath = args.Length > 0 ? args[0] : "ProductSetup.exe";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            Console.WriteLine("Listening on " + Prefix + ", serving " + setupPath);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body;
                try
                {
                    body = Answer(context.Request, setupPath);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    body = Encoding.UTF8.GetBytes(ex.Message);
                }
                if (body == null)
                {
                    context.Response.StatusCode = 404;
                    body = new byte[0];
                }
                Console.WriteLine(context.Request.Url.AbsolutePath + " " + context.Response.StatusCode);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static byte[] Answer(HttpListenerRequest request, string setupPath)
        {
            NameValueCollection query = request.QueryString;
            XElement results;
            switch (request.Url.AbsolutePath)
            {
                case "/Setup/ProductSetup.exe":
                    return File.ReadAllBytes(setupPath);
                case "/Registration/RegisterUserForTrial":
                    results = RegisterUserForTrial(query);
                    break;
                case "/Registration/RegisterUserWithAccessCode":
                    results = RegisterUserWithAccessCode(query);
                    break;
                case "/Registration/UpdateUserBasicDetail":
                    results = UpdateUserBasicDetail(query);
                    break;
                default:
                    return null;
            }
            return Encoding.UTF8.GetBytes(results.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>
        /// Stores a new user with new ids and a new random access code.
        /// </summary>
        private static XElement RegisterUserForTrial(NameValueCollection query)
        {
            User user = new User();
            user.UserID = (++_lastId).ToString();
            user.AccID = (++_lastId).ToString();
            user.AccessCode = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
            user.Salutation = string.Empty;
            user.FName = query["FName"];
            user.LName = query["LName"];
            user.Email = query["Email"];
            user.PhoneNo = query["PhoneNo"];
            Users.Add(user);
            // Stands in for the e-mail that tells the user the access code.
            Console.WriteLine("Access code for " + user.Email + ": " + user.AccessCode);
            return new XElement("Results",
                new XElement("UserID", user.UserID),
                new XElement("AccessCode", user.AccessCode),
                new XElement("AccID", user.AccID));
        }

        /// <summary>
        /// Gives the stored user of an access code, with StatusCode E000, or E001 for an unknown code.
        /// </summary>
        private static XElement RegisterUserWithAccessCode(NameValueCollection query)
        {
            User user = Users.Find(u => u.AccessCode == query["AccessCode"]);
            if (user == null)
            {
                return new XElement("Results", new XElement("StatusCode", "E001"));
            }
            return new XElement("Results",
                new XElement("StatusCode", "E000"),
                new XElement("LockStatus", "False"),
                new XElement("Salutation", user.Salutation),
                new XElement("FName", user.FName),
                new XElement("LName", user.LName),
                new XElement("Email", user.Email),
                new XElement("PhoneNo", user.PhoneNo),
                new XElement("UserID", user.UserID),
                new XElement("AccID", user.AccID));
        }

        /// <summary>
        /// Stores the name and e-mail on the user: ErrorCode 0, or 1 when another user has that
        /// e-mail, or 2 for an unknown user.
        /// </summary>
        private static XElement UpdateUserBasicDetail(NameValueCollection query)
        {
            User user = Users.Find(u => u.UserID == query["UserID"]);
            string errorCode = "0";
            if (Users.Exists(u => u != user && string.Equals(u.Email, query["Email"], StringComparison.OrdinalIgnoreCase)))
            {
                errorCode = "1";
            }
            else if (user == null)
            {
                errorCode = "2";
            }
            else
            {
                user.FName = query["FName"];
                user.Email = query["Email"];
            }
            return new XElement("Results", new XElement("UpdateSuccess", new XElement("ErrorCode", errorCode)));
        }
    }
}
