/*
 * Serves the PUCIT practice-test pages. Every action except the "others" page reads all rows of
 * pucitquests into a list and hands it to the view MVC finds by the action's name, so any
 * per-topic filtering happens in the view. All actions share one context that is created with the
 * controller and released when MVC disposes it.
 */
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using neweadproject.Models;

namespace neweadproject.Controllers
{
    public class UniTestPucitController : Controller
    {
        /// <summary>
        /// One context per controller instance. MVC builds a controller per request, so requests do
        /// not share tracked entities.
        /// </summary>
        private mcqprepDBEntities2 db = new mcqprepDBEntities2();

        public ActionResult universities_test_pucit_logical_reasoning_p1()
        {
            // ToList runs the query here, before the view renders, while the context is still
            // open.
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_analytical_reasoning_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_english_analogy_p1()
        {
            return View(db.pucitquests.ToList());
        }
        

        public ActionResult universities_test_pucit_others()
        {
            // No model is passed, so the view's Model is null.
            return View();
        }
        


        public ActionResult universities_test_pucit_quantitative_analysis_percentage_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_age_problems_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_average_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_number_game_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_sequences_and_series_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_time_distance_p1()
        {
            return View(db.pucitquests.ToList());
        }

        public ActionResult universities_test_pucit_quantitative_analysis_word_problems_p1()
        {
            return View(db.pucitquests.ToList());
        }




        public ActionResult universities_test_pucit_english_preposition_p1()
        {
            return View(db.pucitquests.ToList());
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
