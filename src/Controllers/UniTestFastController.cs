/*
 * Serves the FAST practice-test pages. Every action loads the whole fastquests table into a list
 * and passes it as the model to its same-named view. The controller itself applies no filter by
 * category or topic. A single Entity Framework context per controller instance is reused by all
 * actions and disposed with the controller.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using neweadproject.Models;

namespace neweadproject.Controllers
{
    public class UniTestFastController : Controller
    {

        private mcqprepDBEntities2 db = new mcqprepDBEntities2();

        public ActionResult universities_test_fast_analytical_skills_and_iq_as_p1()
        {
            // ToList runs the query at once, so the view gets rows already in memory instead of a
            // live query on the context.
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_advance_math_p1()
        {
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_basic_math_percentage_p1()
        {
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_english_analogy_p1()
        {
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_others()
        {
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_analytical_skills_and_iq_iq_p1()
        {
            return View(db.fastquests.ToList());
        }

        public ActionResult universities_test_fast_basic_math_age_problems_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_basic_math_average_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_basic_math_number_game_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_basic_math_sequences_and_series_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_basic_math_time_distance_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_basic_math_word_problems_p1()
        {
            return View(db.fastquests.ToList());
        }
        public ActionResult universities_test_fast_english_preposition_p1()
        {
            return View(db.fastquests.ToList());
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the context's database resources when MVC disposes the controller.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
