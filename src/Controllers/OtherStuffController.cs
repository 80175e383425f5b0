/*
 * Serves static information pages: each action only renders its same-named view, with no model and
 * no database access.
 */
using System.Web;
using System.Web.Mvc;
using neweadproject.Models;
namespace neweadproject.Controllers
{
    public class OtherStuffController : Controller
    {
        public ActionResult contact_us()
        {
            return View();
        }

        public ActionResult important_dates()
        {
            return View();
        }
        public ActionResult merit_lists()
        {
            return View();
        }

    }
}
