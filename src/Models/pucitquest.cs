/*
 * Has the same shape as fastquest: an integer id, a category, question text, options A to D and a
 * CorrectOption string, all settable.
 */
namespace neweadproject.Models
{
    public partial class pucitquest
    {
        public int id { get; set; }
        public string Category { get; set; }
        public string Question { get; set; }
        public string OptionA { get; set; }
        public string OptionB { get; set; }
        public string OptionC { get; set; }
        public string OptionD { get; set; }
        public string CorrectOption { get; set; }
    }
}
