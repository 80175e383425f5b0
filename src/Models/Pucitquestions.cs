/*
 * Stores a new PUCIT question by adding it to this instance's own context and saving straight
 * away.
 */
using System.Web;

namespace neweadproject.Models
{
    public interface Ipucitquestions
    {
        void addPucitQuestions(pucitquest pq);
    }
    public class pucitquestions : Ipucitquestions
    {
        private mcqprepDBEntities2 db = new mcqprepDBEntities2();
        public void addPucitQuestions(pucitquest pq)
        {
            db.pucitquests.Add(pq);
            db.SaveChanges();
        }

    }
}
