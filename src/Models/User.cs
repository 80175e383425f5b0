/*
 * Registers a user's credential row by adding it to this instance's own context and saving it
 * immediately.
 */
using System.Web;

namespace neweadproject.Models
{
    public interface IUser
    {
        void addUser(usercredential u);
    }
    public class User : IUser
    {
        private mcqprepDBEntities2 db = new mcqprepDBEntities2();
        public void addUser(usercredential uc)
        {
            db.usercredentials.Add(uc);
            db.SaveChanges();
        }
    }

}
