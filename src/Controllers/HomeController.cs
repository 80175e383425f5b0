/*
 * Handles sign-up and sign-in against the usercredentials table. signupconfirm hashes the password
 * with Crypto.HashPassword and stores the user through the injected IUser service. confirmsignin
 * finds rows by username, checks the hash and routes by username prefix: "a_" gets an auth cookie
 * and the admin area, and "u_" goes to home. CheckUserName answers a JSON query on whether a
 * username is taken.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Security;
using neweadproject.Models;

namespace neweadproject.Controllers
{
    public class HomeController : Controller
    {

        /// <summary>
        /// Bound by Ninject to User and used only to add new users.
        /// </summary>
        IUser iiuser;
        private mcqprepDBEntities2 db = new mcqprepDBEntities2();

         //The following is for DI. The technique is called Constructor Injection.

        public HomeController(IUser i)
        {
           this.iiuser = i;
        }

        public ActionResult index()
        {

            return View();
        }

        public JsonResult CheckUserName()
        {
            string userName = Request["username"];
            usercredential credential= db.usercredentials.FirstOrDefault(x => x.username == userName);
            bool registered;
            if (credential != null)
            {
                registered = true;
            }
            else
            {
                registered = false;
            }
            // Returns true when a row with that username exists; AllowGet is needed because MVC
            // refuses JSON responses to GET requests by default.
            return Json(registered, JsonRequestBehavior.AllowGet);
        }

        public ActionResult signup()
        {
            return View();
        }

        [HttpPost]
        //Action Result is the return type of Controller methods in ASP.NET
        public ActionResult signupconfirm()
        {

            string email = Request["email"];
            string fullname = Request["fullname"];
            string username = Request["username"];
            string password = Request["passwd"];
            string city = Request["city"];
            string country = Request["country"];
            string mobilenumber = Request["mobilenumber"];
            string securityquestion = Request["securityquestion"];
            string securityanswer = Request["securityanswer"];
            // Names starting with "a_" are sent back to the signup form, so this form cannot
            // create an account that sign-in treats as an admin.
            if (username != null && username.StartsWith("a_"))
            {
                return RedirectToAction("signup");
            }
            usercredential u = new usercredential();
            u.email = email;
            u.fullname = fullname;
            u.username = username;
            // The stored value is the salted hash from Crypto.HashPassword, which
            // VerifyHashedPassword checks at sign-in.
            u.password = Crypto.HashPassword(password);
            u.city = city;
            u.country = country;
            u.mobilephone = mobilenumber;
            u.securityquestion = securityquestion;
            u.securityanswer = securityanswer;
            // adding user with all details to the database 
            iiuser.addUser(u);
            
            return RedirectToAction("confirm");
        }

        public ActionResult confirm()
        {
            return View();
        }

        public ActionResult signin()
        {
            return View();
        }

        public ActionResult confirmsignin()
        {
            string username = Request["username"];
            string password = Request["password"];

            var query = from x in db.usercredentials
                        where x.username.Equals(username)
                        select x;

            // If several rows share the username, the first one whose hash matches decides the
            // outcome.
            foreach (usercredential row in query)
            {
                if (Crypto.VerifyHashedPassword(row.password, password))
                {

                    if (row.username.StartsWith("a_"))
                    {
                        // A non-persistent cookie lasts for the browser session and is what lets
                        // requests pass AdminEnd's Authorize check.
                        FormsAuthentication.SetAuthCookie(row.username, false);
                        return RedirectToAction("admin_end_uni_select", "AdminEnd");
                    }
                    else if (row.username.StartsWith("u_"))
                    {
                        // Ordinary users are redirected without any auth cookie being set.
                        return RedirectToAction("home", "Home");
                    }
                    else
                    {
                        // A correct password on a name with neither prefix is still treated as a
                        // failed sign-in.
                        return RedirectToAction("signin_wrong", "Home");
                    }
                }

            }


            return RedirectToAction("signin_wrong", "Home");
        }

        public ActionResult signin_wrong()
        {

            return View();
        }
       
        public ActionResult home()
        {
            return View();
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
