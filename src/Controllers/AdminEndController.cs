/*
 * Lets an admin maintain two multiple-choice question banks, PUCIT and FAST, and upload files for
 * each. Each GET action only renders a form view. Its matching POST "Finally..." action reads the
 * posted fields from Request, changes the pucitquests or fastquests table and redirects to
 * confirm. PUCIT questions are added through the injected Ipucitquestions service, while updates,
 * deletes and all FAST changes go through the controller's own Entity Framework context. A
 * question is always found by its Category and Question text together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using neweadproject.Models;
using System.Data.Entity;


namespace neweadproject.Controllers
{
    /// <summary>
    /// Authorize turns away unauthenticated requests to every action here, and in HomeController
    /// the auth cookie is set only for usernames starting with "a_".
    /// </summary>
    [Authorize]
    public class AdminEndController : Controller
    {         
        /// <summary>
        /// Context shared by every action of this controller instance and released in Dispose.
        /// </summary>
        private mcqprepDBEntities2 db = new mcqprepDBEntities2();
        Ipucitquestions iipq;
        /// <summary>
        /// Allowed upload extensions; uploads are compared in lower case, so ".PDF" passes as
        /// ".pdf".
        /// </summary>
        private static readonly string[] fileTypes = { ".pdf", ".doc", ".docx", ".txt", ".jpg", ".jpeg", ".png" };

         //The following is for DI. The technique is called Constructor Injection.
        
        public AdminEndController(Ipucitquestions i)
        {
           // i is supplied by Ninject, which binds Ipucitquestions to pucitquestions.
           this.iipq = i;
        }
             
        /*AdminEnd-Operation-PUCIT-START */

        public ActionResult admin_end_operation_pucit()
        {
            return View();
        }

        /*AdminEnd-Operation-PUCIT-END */
        /*======================================================================*/
        /*AdminEnd-Operation-Fast-START */

        public ActionResult admin_end_operation_fast()
        {
            return View();
        }

        /*AdminEnd-Operation-Fast-END */
        /*======================================================================*/
        /*AdminEnd-Operation-PUCIT-Add-Question-START */

        public ActionResult AddQuestionPucit()
        {
            return View();
        }

        [HttpPost]
        public ActionResult FinallyAddQuestionPucit()
        {            
            // Form fields are copied as posted; a field absent from the form reads as null and is
            // saved as null.
            string category = Request["Category"];
            string question = Request["Question"];
            string optionA = Request["optionA"];
            string optionB = Request["optionB"];
            string optionC = Request["optionC"];
            string optionD = Request["optionD"];
            string CorrectOption = Request["CorrectOption"];

            pucitquest q = new pucitquest();


            q.Category = category;
            q.Question = question;
            q.OptionA = optionA;
            q.OptionB = optionB;
            q.OptionC = optionC;
            q.OptionD = optionD;
            q.CorrectOption = CorrectOption;

            // The service does the saving; this controller's db is not used for the add.
            iipq.addPucitQuestions(q);
            


            return RedirectToAction("confirm");
        }

        /*AdminEnd-Operation-PUCIT-Add-Question-END */
        /*======================================================================*/
        /*AdminEnd-Operation-PUCIT-Update-Question-START */

        public ActionResult UpdateQuestionPucit()
        {
            return View();
        }
        [HttpPost]
        public ActionResult FinallyUpdateQuestionPucit()
        {
            string category = Request["category"];
            string old_question = Request["oldquestion"];
            string new_question = Request["newquestion"];
            string op1 = Request["op1"];
            string op2 = Request ["op2"];
            string op3 = Request["op3"];
            string op4 = Request["op4"];
            string op_correct = Request["op_correct"];
            // Matches on both category and the old question text; if several rows match, only the
            // first one found is changed.
            pucitquest newq = db.pucitquests.FirstOrDefault(i => i.Category == category && i.Question == old_question );
            if (newq == null)
            {
                // If no row has that category and old text, the result is a 404 and no new row is
                // created.
                return HttpNotFound();
            }

            newq.Question = new_question;

            newq.OptionA = op1;

            newq.OptionB = op2;

            newq.OptionC = op3;
            newq.OptionD = op4;
            newq.CorrectOption = op_correct;
            // The row came from db, so SaveChanges detects the assigned fields and writes them;
            // Category itself is never changed.
            db.SaveChanges();
            
            return RedirectToAction("confirm");
        }
        /*AdminEnd-Operation-PUCIT-Update-Question-END */
        /*===============================================================*/
        /*AdminEnd-Operation-PUCIT-Delete-Question-START */
        [HttpPost]
        public ActionResult FinallyDeleteQuestionPucit()
        {
            mcqprepDBEntities2 db1 = new mcqprepDBEntities2();
            String cat = Request["Category"];
            String q = Request["Question"];
            pucitquest targetingquestion = db1.pucitquests.FirstOrDefault(i => i.Category == cat && i.Question == q);            
            if (targetingquestion == null)
            {
                return HttpNotFound();
            }
            // The row was loaded by db1, so it is attached to db first, which lets db Remove it
            // and delete it on SaveChanges.
            db.pucitquests.Attach(targetingquestion);
            db.pucitquests.Remove(targetingquestion);
            db.SaveChanges();

            return RedirectToAction("confirm");
        }
        public ActionResult DeleteQuestionPucit()
        {
            return View();
        }
        /// <summary>
        /// Renders the page that HomeController.confirmsignin sends signed-in admins to.
        /// </summary>
        public ActionResult admin_end_uni_select()
        {
            return View();
        }
        /*AdminEnd-Operation-PUCIT-Delete-Question-END */
        /*======================================================================*/
        /*AdminEnd-Operation-FAST-Add-Question-START */
        
        public ActionResult AddQuestionFast()
        {
            return View();
        }

        [HttpPost]
        public ActionResult FinallyAddQuestionFast()
        {
            string category = Request["Category"];
            string question = Request["Question"];
            string optionA = Request["optionA"];
            string optionB = Request["optionB"];
            string optionC = Request["optionC"];
            string optionD = Request["optionD"];
            string CorrectOption = Request["CorrectOption"];
            // Unlike the PUCIT add, this writes straight through db rather than through a service.
            fastquest q = new fastquest();


            q.Category = category;
            q.Question = question;
            q.OptionA = optionA;
            q.OptionB = optionB;
            q.OptionC = optionC;
            q.OptionD = optionD;
            q.CorrectOption = CorrectOption;

            db.fastquests.Add(q);
            db.SaveChanges();


            return RedirectToAction("confirm");
        }

        /*AdminEnd-Operation-FAST-Add-Question-END */
        /*======================================================================*/
        /*AdminEnd-Operation-FAST-Update-Question-START */

        public ActionResult UpdateQuestionFast()
        {
            return View();
        }
        [HttpPost]
        public ActionResult FinallyUpdateQuestionFast()
        {
            string category = Request["Category"];
            string old_question = Request["oldquestion"];
            string new_question = Request["newquestion"];
            string op1 = Request["op1"];
            string op2 = Request["op2"];
            string op3 = Request["op3"];
            string op4 = Request["op4"];
            string op_correct = Request["op_correct"];
            // Same lookup rule as the PUCIT update: the first row matching both the category and
            // the old question text.
            fastquest newq =  db.fastquests.FirstOrDefault(i => i.Category == category && i.Question == old_question);
            if (newq == null)
            {
                return HttpNotFound();
            }

            newq.Question = new_question;

            newq.OptionA = op1;

            newq.OptionB = op2;

            newq.OptionC = op3;
            newq.OptionD = op4;
            newq.CorrectOption = op_correct;
            db.SaveChanges();

            return RedirectToAction("confirm");
        }
        /*AdminEnd-Operation-FAST-Update-Question-END */
        /*===============================================================*/
        /*AdminEnd-Operation-FAST-Delete-Question-START */
        public ActionResult DeleteQuestionFast()
        {
            return View();
        }

        [HttpPost]
        public ActionResult FinallyDeleteQuestionFast()
        {
            mcqprepDBEntities2 db1 = new mcqprepDBEntities2();
            String cat = Request["Category"];
            String q = Request["Question"];
            fastquest targetingquestion = db1.fastquests.FirstOrDefault(i => i.Category == cat && i.Question == q);
            if (targetingquestion == null)
            {
                return HttpNotFound();
            }
            // As in the PUCIT delete, the row read through db1 is attached to db so that db can
            // remove it.
            db.fastquests.Attach(targetingquestion);
            db.fastquests.Remove(targetingquestion);
            db.SaveChanges();

            return RedirectToAction("confirm");
        }
        /*AdminEnd-Operation-FAST-Delete-Question-END */
        /*======================================================================*/
        public ActionResult confirm()
        {
            // Landing page that every successful add, update and delete redirects to.
            return View();
        }
        /*AdminEnd-Operation-Upload-Files-START */
        public ActionResult AddFilePucit()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddFilePucit2()
        {
            // If no files are posted, the loop does nothing and the confirm view is still shown.
            for (int i=0; i< Request.Files.Count; i++)
            {
                HttpPostedFileBase f = Request.Files[i];
                // Checks the lower-cased extension: "Notes.PDF" gives ".pdf" and passes, while a
                // name with no extension gives an empty string and is rejected. Files saved
                // earlier in the loop stay on disk when a later file is rejected.
                if (!fileTypes.Contains(Path.GetExtension(f.FileName).ToLowerInvariant()))
                {
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "File type not allowed");
                }
                // Path.GetFileName keeps only the last part of the client-supplied name, so the
                // file lands directly in ~/PucitFiles.
                f.SaveAs(Server.MapPath("~/PucitFiles/" + Path.GetFileName(f.FileName)));
            }
            // Renders the confirm view as this POST's response rather than redirecting to the
            // confirm action.
            return View("confirm");
        }
        public ActionResult AddFileFast()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddFileFast2()
        {
            for (int i = 0; i < Request.Files.Count; i++)
            {
                HttpPostedFileBase f = Request.Files[i];
                if (!fileTypes.Contains(Path.GetExtension(f.FileName).ToLowerInvariant()))
                {
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "File type not allowed");
                }
                // Same checks as AddFilePucit2, but files are saved to ~/FastFiles.
                f.SaveAs(Server.MapPath("~/FastFiles/" + Path.GetFileName(f.FileName)));
            }
            return View("confirm");
        }
        /*AdminEnd-Operation-Upload-Files-END */

        protected override void Dispose(bool disposing)
        {
            // Releases the context's database resources before the base controller disposes.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
